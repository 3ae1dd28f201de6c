/*
 * Drives a target vehicle forward along z. It speeds up toward maxSpeed, then holds about 50 units
 * ahead of the player. Bullet hits wear down life until the vehicle crashes, which decrements
 * Controller.criminals and sends CriminalKilled to the player. Contact with the player, or being
 * caught up with, runs the Bump coroutine, which briefly raises the shared Player.braking flag.
 * After crashing, the vehicle slows and is destroyed once the player is 5 units past it.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Criminal : MonoBehaviour
{
	public GameObject player;
	public GameObject arrow;
	public float speed;
	public float maxSpeed;
	public GameObject yeah_1000;
	public bool playerWin;
	public AudioClip crashSound;
	public AudioClip crashSound_Small;
	public AudioClip bullet_Impact;
	public GameObject crashEffect_Small;
	public GameObject crashEffect_Large;
	public int life;
	public bool crashed;
	public GameObject player_Object;
	public bool bump;
	public bool achievedMaxSpeed;
	/// <summary>
	/// A hit crashes the vehicle only when life is already below 1, so with life 10 it takes eleven
	/// counted hits: ten bring life to 0 and the eleventh crashes it.
	/// </summary>
	public Criminal()
	{
		life = 10;
	}

	public virtual IEnumerator Start()
	{
		// These objects are found by name, so objects named Player_Object, Arrow and Player must
		// exist when this runs.
		player_Object = GameObject.Find("Player_Object");
		arrow = GameObject.Find("Arrow");
		transform.name = "Criminal";
		player = GameObject.Find("Player");
		yield return new WaitForSeconds(1);
	}

	public virtual void Update()
	{
		if (Controller.canPlay)
		{
			if (!(speed >= maxSpeed))
			{
				speed += 12*Time.deltaTime;
			}
		}
		else if (!(speed >= maxSpeed))
		{
			speed += 6*Time.deltaTime;
		}
		// Above maxSpeed, speed falls by 10 per second and achievedMaxSpeed becomes true; nothing
		// in this class sets it back to false.
		if (!(speed <= maxSpeed))
		{
			speed -= 10*Time.deltaTime;
			achievedMaxSpeed = true;
		}
		if (crashed)
		{
			// After a crash, maxSpeed sinks by 10 per second until it reaches 0.4, and the branch
			// above then pulls speed down after it.
			if (!(maxSpeed <= 0.4f))
			{
				maxSpeed -= 10*Time.deltaTime;
			}
		}
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + speed*Time.deltaTime);
		// Once top speed has been reached, the vehicle stops while it is more than 50 units ahead
		// of the player and moves at maxSpeed otherwise, so it hovers near that gap.
		if (achievedMaxSpeed)
		{
			if (!crashed)
			{
				if (!(transform.position.z <= player.transform.position.z + 50))
				{
					speed = 0;
				}
				if (!(transform.position.z > player.transform.position.z + 50))
				{
					speed = maxSpeed;
				}
			}
		}
		if (Controller.canPlay)
		{
			if (!crashed)
			{
				// Less than 1 unit ahead of the player counts as caught up and triggers a bump
				// without any collision; the bump flag stops a second coroutine from starting
				// while one runs.
				if (!(transform.position.z >= player.transform.position.z + 1))
				{
					if (!bump)
					{
						StartCoroutine(Bump());
					}
				}
			}
		}
		if (crashed)
		{
			// A crashed vehicle is removed once it is at least 5 units behind the player.
			if (!(transform.position.z > player.transform.position.z - 5))
			{
				UnityEngine.Object.Destroy(gameObject);
			}
		}
	}

	public virtual void PlayerWin()
	{
		player.SendMessage("CriminalKilled", SendMessageOptions.DontRequireReceiver);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Every bullet is destroyed and shows the small effect, but damage is counted only during
		// play and before a crash.
		if (other.tag == "Bullet")
		{
			audio.PlayOneShot(bullet_Impact);
			UnityEngine.Object.Destroy(other.gameObject);
			GameObject effect;
			effect = UnityEngine.Object.Instantiate(crashEffect_Small) as GameObject;
			effect.transform.position = transform.position;
			effect.transform.parent = transform;
			if (Controller.canPlay)
			{
				if (!crashed)
				{
					if (!(life >= 1))
					{
						audio.PlayOneShot(crashSound);
						crashed = true;
						Controller.criminals--;
						// The arrow is told to retarget only while other criminals remain.
						if (Controller.criminals > 0)
						{
							arrow.SendMessage("ArrowSet", SendMessageOptions.DontRequireReceiver);
						}
						GameObject effectLarge;
						effectLarge = UnityEngine.Object.Instantiate(crashEffect_Large) as GameObject;
						effectLarge.transform.position = transform.position;
						effectLarge.transform.parent = transform;
						PlayerWin();
					}
					else
					{
						life--;
					}
				}
			}
		}
	}

	public virtual void OnTriggerStay(Collider other)
	{
		if (other.tag == "Player")
		{
			if (!Controller.crashed)
			{
				if (!bump)
				{
					StartCoroutine(Bump());
					audio.PlayOneShot(crashSound_Small);
				}
				if (Controller.canPlay)
				{
					// A player more than 1 unit behind this vehicle's z is snapped to 3 units
					// behind it. Otherwise the player is pushed sideways at 10 units per second,
					// away from this vehicle's x. Each case sets Controller.speed to 30.
					if (!(other.transform.position.z >= transform.position.z - 1))
					{
						other.transform.position = new Vector3(other.transform.position.x, other.transform.position.y, transform.position.z - 3);
						Controller.speed = 30;
					}
					else if (!(other.transform.position.x <= transform.position.x))
					{
						other.transform.position = new Vector3(other.transform.position.x + 10*Time.deltaTime, other.transform.position.y, other.transform.position.z);
						Controller.speed = 30;
					}
					else
					{
						other.transform.position = new Vector3(other.transform.position.x - 10*Time.deltaTime, other.transform.position.y, other.transform.position.z);
						Controller.speed = 30;
					}
				}
			}
		}
		// Once crashed, contact with the player slides this vehicle along +x and turns it 20
		// degrees per second about y, starting its own audio if it is silent.
		if (!(other.tag == "Player"))
		{
			return;
		}
		if (!crashed)
		{
			return;
		}
		if (!audio.isPlaying)
		{
			audio.Play();
		}
		transform.position = new Vector3(transform.position.x + 10*Time.deltaTime, transform.position.y, transform.position.z);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 20*Time.deltaTime, transform.eulerAngles.z);
	}

	/// <summary>
	/// Raises the local bump guard and the shared braking flag for 0.2 seconds, so the player
	/// brakes and the brake light shows during that time.
	/// </summary>
	public virtual IEnumerator Bump()
	{
		bump = true;
		Player.braking = true;
		yield return new WaitForSeconds(0.2f);
		Player.braking = false;
		bump = false;
	}

}
