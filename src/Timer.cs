using System;
using UnityEngine;

/// <summary>
/// The level's countdown; a time pickup adds a second to the shared time.
/// </summary>
[System.Serializable]
public class Timer : MonoBehaviour
{
	[System.NonSerialized]
	public static float time;
	public float levelTime;
	public Timer()
	{
		levelTime = 60;
	}

	public virtual void Start()
	{
		time = levelTime;
	}

	public virtual void Update()
	{
		if (Controller.canPlay && !Controller.timesUp)
		{
			time -= Time.deltaTime;
			// The time stops at 0, and that ends the time for play.
			if (!(time > 0))
			{
				time = 0;
				Controller.timesUp = true;
			}
		}
	}

}
