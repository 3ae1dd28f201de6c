/*
 * Renames itself Player_Object so other scripts can find it, plays its default animation, and each
 * frame tilts the body by one degree to follow the shared accelerating and braking flags. Crash
 * runs only while play is live, time remains, the level is not complete and no crash has happened
 * yet. It silences the Player's engine, spawns the crash effect 1 unit ahead of the parent, plays
 * the fall clip, sets Controller.crashed, and shows the score table a second later.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Player_Object : MonoBehaviour
{
	public AnimationClip playerFall;
	public AudioClip money;
	public AudioClip crashSound;
	public AudioClip fuel;
	public GameObject fuelController;
	public GameObject scoreTable;
	public GameObject player;
	public GameObject crashEffect;
	public float x;
	public GameObject body;
	public virtual void Start()
	{
		gameObject.name = "Player_Object";
		player = GameObject.Find("Player");
		animation.Play();
	}

	public virtual IEnumerator Crash()
	{
		if (Controller.canPlay)
		{
			if (!Controller.crashed)
			{
				if (!Controller.timesUp)
				{
					if (!Controller.complete)
					{
						player.audio.Stop();
						audio.PlayOneShot(crashSound);
						GameObject crashFX;
						crashFX = UnityEngine.Object.Instantiate(crashEffect) as GameObject;
						crashFX.transform.position = transform.parent.position;
						crashFX.transform.position = new Vector3(crashFX.transform.position.x, crashFX.transform.position.y, transform.parent.position.z + 1);
						animation.Play(playerFall.name);
						// Setting this makes any further Crash call fail the guard above, so the
						// crash happens only once.
						Controller.crashed = true;
						yield return new WaitForSeconds(1);
						UnityEngine.Object.Instantiate(scoreTable);
					}
				}
			}
		}
	}

	public virtual void Update()
	{
		if (Player.accelerating)
		{
			body.transform.eulerAngles = new Vector3(-1, body.transform.eulerAngles.y, body.transform.eulerAngles.z);
		}
		// When both flags are set, braking wins because it is written last.
		if (Player.braking)
		{
			body.transform.eulerAngles = new Vector3(1, body.transform.eulerAngles.y, body.transform.eulerAngles.z);
		}
		if (!Player.accelerating)
		{
			if (!Player.braking)
			{
				body.transform.eulerAngles = new Vector3(0, body.transform.eulerAngles.y, body.transform.eulerAngles.z);
			}
		}
	}

}
