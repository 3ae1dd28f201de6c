/*
 * Every frame, moves this object backward along z at 10 units per second.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkidMark : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - 10*Time.deltaTime);
	}

}
