/*
 * Each frame, shows this object's renderer while the shared Player.braking flag is set and hides
 * it otherwise.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Brake_Light : MonoBehaviour
{
	public virtual void Start()
	{
		Player.braking = false;
	}

	public virtual void Update()
	{
		if (!Player.braking)
		{
			renderer.enabled = false;
		}
		if (Player.braking)
		{
			renderer.enabled = true;
		}
	}

}
