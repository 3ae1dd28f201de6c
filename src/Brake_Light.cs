using System;
using UnityEngine;

[System.Serializable]
public class Brake_Light : MonoBehaviour
{
	/// <summary>
	/// Clears the shared static flag, which otherwise keeps its value from the previous scene.
	/// </summary>
	public virtual void Start()
	{
		Player.braking = false;
	}

	public virtual void Update()
	{
		bool tmp3;
		tmp3 = true;
		if (!Player.braking)
		{
			renderer.enabled = false;
		}
		if (Player.braking == tmp3)
		{
			renderer.enabled = true;
		}
	}

}
