using System;
using UnityEngine;

[System.Serializable]
public class Player_Moto_Selection : MonoBehaviour
{
	/// <summary>
	/// Replaces any earlier selection object, which is found by name, and takes that name itself.
	/// </summary>
	public virtual void Start()
	{
		Transform parent;
		parent = null as Transform;
		parent = GameObject.Find("Player_Object_Holder").transform as Transform;
		transform.parent = parent.transform;
		UnityEngine.Object.Destroy(GameObject.Find("Player_Object_Selection"));
		transform.name = "Player_Object_Selection";
	}

}
