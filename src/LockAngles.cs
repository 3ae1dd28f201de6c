/*
 * Each frame, zeroes all three world Euler angles one axis at a time, so the object stays aligned
 * with the world axes whatever its parent's rotation.
 */
using System;
using UnityEngine;

[System.Serializable]
public class LockAngles : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		int resetX;
		resetX = 0;
		transform.eulerAngles = new Vector3(resetX, transform.eulerAngles.y, transform.eulerAngles.z);
		int resetY;
		resetY = 0;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, resetY, transform.eulerAngles.z);
		int resetZ;
		resetZ = 0;
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, resetZ);
	}

}
