/*
 * Moves the player's bike. Device tilt steers it along x, and accelerateSpeed carries it forward
 * on z and is copied into Controller.speed. The camera's field of view widens while accelerating
 * and narrows after a crash. The static flags are shared across scripts: Criminal.Bump sets
 * braking, and Brake_Light and Player_Object read it. Methods such as Coins, TimeAdd, OverTake and
 * CriminalKilled reward events with score scaled by Controller.times, a sound, and a message or
 * effect; Criminal reaches CriminalKilled through SendMessage.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Player : MonoBehaviour
{
	public float zRot;
	public float zRot2;
	public bool turbo;
	public float turboSpeed;
	public bool gameEnd;
	[System.NonSerialized]
	public static bool accelerating;
	public float accelerateSpeed;
	public float maxSpeed;
	[System.NonSerialized]
	public static bool braking;
	[System.NonSerialized]
	public static bool turnLeft;
	[System.NonSerialized]
	public static bool turnRight;
	public AudioClip scoreAudio;
	public AudioClip yeah;
	public AudioClip timeAudio;
	public GameObject overTake;
	public AudioClip overTakeSound;
	public GameObject player_Object;
	public GameObject starEffect;
	public GameObject magnet;
	public GameObject message_Score_S;
	public GameObject message_Score_M;
	public GameObject message_Score_G;
	public GameObject message_Time_Add;
	public GameObject magnetGUI;
	public Camera cameraObject;
	public Player()
	{
		turboSpeed = 20;
		accelerateSpeed = 10f;
		maxSpeed = 40f;
	}

	/// <summary>
	/// Runs once when the type is first used; Brake_Light.Start clears braking again for each
	/// scene.
	/// </summary>
	static Player()
	{
		accelerating = false;
		braking = false;
		turnLeft = false;
		turnRight = false;
	}

	public virtual void Start()
	{
		// Controller.Player picks a top speed from 40 up to 44; any value outside 1 to 8 leaves
		// maxSpeed unchanged.
		if (Controller.Player == 1)
		{
			maxSpeed = 40;
		}
		if (Controller.Player == 2)
		{
			maxSpeed = 40.5f;
		}
		if (Controller.Player == 3)
		{
			maxSpeed = 41;
		}
		if (Controller.Player == 4)
		{
			maxSpeed = 41.5f;
		}
		if (Controller.Player == 5)
		{
			maxSpeed = 42;
		}
		if (Controller.Player == 6)
		{
			maxSpeed = 42.5f;
		}
		if (Controller.Player == 7)
		{
			maxSpeed = 43;
		}
		if (Controller.Player == 8)
		{
			maxSpeed = 44;
		}
		audio.Play();
		gameEnd = false;
		player_Object = GameObject.Find("Player_Object");
	}

	public virtual void Coins()
	{
		// For example, with Controller.times at 2, a coin adds 20, while Coins_G and OverTake add
		// 200.
		Controller.score += 10*Controller.times;
		audio.PlayOneShot(scoreAudio);
		UnityEngine.Object.Instantiate(message_Score_S);
		GameObject effect;
		effect = UnityEngine.Object.Instantiate(starEffect) as GameObject;
		effect.transform.position = transform.position;
		effect.transform.parent = transform;
	}

	public virtual void Coins_G()
	{
		Controller.score += 100*Controller.times;
		audio.PlayOneShot(timeAudio);
		UnityEngine.Object.Instantiate(message_Score_G);
		GameObject effect;
		effect = UnityEngine.Object.Instantiate(starEffect) as GameObject;
		effect.transform.position = transform.position;
		effect.transform.parent = transform;
	}

	public virtual void Magnet()
	{
		audio.PlayOneShot(timeAudio);
		UnityEngine.Object.Instantiate(magnetGUI);
		GameObject effect;
		effect = UnityEngine.Object.Instantiate(starEffect) as GameObject;
		effect.transform.position = transform.position;
		effect.transform.parent = transform;
	}

	public virtual void TimeAdd()
	{
		Timer.time++;
		audio.PlayOneShot(timeAudio);
		UnityEngine.Object.Instantiate(message_Time_Add);
		GameObject effect;
		effect = UnityEngine.Object.Instantiate(starEffect) as GameObject;
		effect.transform.position = transform.position;
		effect.transform.parent = transform;
	}

	public virtual void OverTake()
	{
		UnityEngine.Object.Instantiate(message_Score_S);
		audio.PlayOneShot(overTakeSound);
		Controller.score += 100*Controller.times;
	}

	public virtual void CriminalKilled()
	{
		UnityEngine.Object.Instantiate(message_Score_G);
		audio.PlayOneShot(yeah);
		Controller.score += 1000*Controller.times;
	}

	public virtual void Update()
	{
		if (!Controller.crashed)
		{
			if (Controller.canPlay)
			{
				if (Controller.lanes == 4)
				{
					// With four lanes, x is held between -3.32 and 1.88. Out-of-range values are
					// written back just inside those limits, at -3.3 or 1.86.
					if (!(transform.position.x < 1.88f))
					{
						transform.position = new Vector3(1.86f, transform.position.y, transform.position.z);
					}
					if (!(transform.position.x > -3.32f))
					{
						transform.position = new Vector3(-3.3f, transform.position.y, transform.position.z);
					}
				}
			}
		}
		if (!Controller.crashed)
		{
			if (Controller.canPlay)
			{
				// Sideways speed is 15 times the tilt reading. zRot eases toward -90 times the
				// tilt, and a quarter of it becomes yaw, so a steady tilt of 1 settles at 22.5
				// degrees.
				transform.position = new Vector3(transform.position.x + Input.acceleration.x*Time.deltaTime*15, transform.position.y, transform.position.z);
				zRot = Mathf.Lerp(zRot, -Input.acceleration.x*90, Time.deltaTime*5);
				transform.rotation = Quaternion.Euler(new Vector3(0, -zRot/4, 0));
			}
		}
		if (accelerating)
		{
			if (!Controller.crashed)
			{
				// The view widens by 20 per second up to 70 while accelerating and narrows by 10
				// per second back to 60 otherwise. During a crash it drops by 200 per second
				// toward 30.
				if (!(cameraObject.fieldOfView >= 70))
				{
					cameraObject.fieldOfView = cameraObject.fieldOfView + 20*Time.deltaTime;
				}
			}
		}
		else if (!Controller.crashed)
		{
			if (!(cameraObject.fieldOfView <= 60))
			{
				cameraObject.fieldOfView = cameraObject.fieldOfView - 10*Time.deltaTime;
			}
		}
		if (Controller.crashed)
		{
			if (!(cameraObject.fieldOfView <= 30))
			{
				cameraObject.fieldOfView = cameraObject.fieldOfView - 200*Time.deltaTime;
			}
		}
		if (!Controller.crashed)
		{
			// Controller.speed gets this frame's speed before it changes, so the cap below
			// compares against maxSpeed using the value from before this frame's increase.
			Controller.speed = accelerateSpeed;
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + accelerateSpeed*Time.deltaTime);
			// Engine pitch follows speed: 1.0 at 40 and 0.25 at the coasting floor of 10.
			audio.pitch = accelerateSpeed/40;
			if (accelerating)
			{
				if (!braking)
				{
					if (!(Controller.speed > maxSpeed))
					{
						accelerateSpeed += 30*Time.deltaTime;
					}
				}
			}
			if (!accelerating)
			{
				if (!braking)
				{
					// Without throttle or brake, speed decays by 2 per second but does not go
					// below 10.
					if (!(accelerateSpeed <= 10))
					{
						accelerateSpeed -= 2*Time.deltaTime;
					}
				}
			}
		}
		// Braking or running out of time cuts speed by 60 per second down to about 2, and pitch
		// eases down toward 1. Unlike the steps above, this also runs after a crash.
		if (braking || Controller.timesUp)
		{
			if (!(accelerateSpeed <= 2))
			{
				accelerateSpeed -= 60*Time.deltaTime;
			}
			if (!(audio.pitch < 1))
			{
				audio.pitch = audio.pitch - 0.6f*Time.deltaTime;
			}
		}
		if (Controller.crashed)
		{
			audio.Stop();
		}
	}

}
