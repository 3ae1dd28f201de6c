using System;
using UnityEngine;

/// <summary>
/// The level's shared state. The static flags keep their values from an earlier level, so Start
/// opens play for this one; the mode, car level, lanes and multiplier are the menu's choices.
/// </summary>
[System.Serializable]
public class Controller : MonoBehaviour
{
	[System.NonSerialized]
	public static bool canPlay;
	[System.NonSerialized]
	public static bool crashed;
	[System.NonSerialized]
	public static bool complete;
	[System.NonSerialized]
	public static bool timesUp;
	[System.NonSerialized]
	public static int criminals;
	[System.NonSerialized]
	public static int score;
	[System.NonSerialized]
	public static int times;
	[System.NonSerialized]
	public static float speed;
	[System.NonSerialized]
	public static int gameMode;
	[System.NonSerialized]
	public static int Player;
	[System.NonSerialized]
	public static int lanes;
	static Controller()
	{
		// Car levels are numbered from 1, and the multiplier scales every award.
		Player = 1;
		times = 1;
	}

	public virtual void Start()
	{
		crashed = false;
		complete = false;
		timesUp = false;
		canPlay = true;
	}

}
