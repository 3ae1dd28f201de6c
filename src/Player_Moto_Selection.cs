/*
 * Moves under Player_Object_Holder and destroys the previous selection before taking its name, so
 * Find cannot return this object itself.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Player_Moto_Selection : MonoBehaviour
{
	public virtual void Start()
	{
		transform.parent = GameObject.Find("Player_Object_Holder").transform;
		UnityEngine.Object.Destroy(GameObject.Find("Player_Object_Selection"));
		transform.name = "Player_Object_Selection";
	}

}
