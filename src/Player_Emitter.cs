/*
 * Spawns the bike prefab chosen by the 1-based Controller.Player, hence the minus one, as a child
 * of this object.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Player_Emitter : MonoBehaviour
{
	public GameObject[] player;
	public virtual void Start()
	{
		GameObject playerInstance;
		playerInstance = UnityEngine.Object.Instantiate(player[Controller.Player - 1]) as GameObject;
		playerInstance.transform.parent = transform;
	}

}
