/*
 * Each SkidMark call spawns a skid-mark prefab at this object's position as its child.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SkidEmitter : MonoBehaviour
{
	public GameObject skidMark;
	public virtual void SkidMark()
	{
		GameObject skid;
		skid = UnityEngine.Object.Instantiate(skidMark) as GameObject;
		skid.transform.position = transform.position;
		skid.transform.parent = transform;
	}

}
