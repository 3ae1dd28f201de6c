using System;
using UnityEngine;

/// <summary>
/// Holds the shadow at zero world rotation every frame, whatever its parent does.
/// </summary>
[System.Serializable]
public class PlayerShadow : MonoBehaviour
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
