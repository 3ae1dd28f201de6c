/*
 * In game mode 4, spawns one randomly chosen prefab a second after Start. The prefab is placed at
 * this emitter's x and z but keeps its own y. In any other mode, it destroys its parent object
 * during Update.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Criminal_Emitter : MonoBehaviour
{
	public GameObject[] @object;
	public int objectQTY;
	public Criminal_Emitter()
	{
		objectQTY = 3;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1);
		Emitter();
	}

	public virtual void Update()
	{
		if (Controller.gameMode != 4)
		{
			UnityEngine.Object.Destroy(transform.parent.gameObject);
		}
	}

	public virtual void Emitter()
	{
		if (!(Controller.gameMode == 4))
		{
			return;
		}
		GameObject emit;
		// Integer Random.Range leaves out its upper bound, so with objectQTY 3 the index is 0, 1
		// or 2. The array must hold at least objectQTY entries.
		emit = UnityEngine.Object.Instantiate(@object[UnityEngine.Random.Range(0, objectQTY)]) as GameObject;
		emit.transform.position = new Vector3(transform.position.x, emit.transform.position.y, emit.transform.position.z);
		emit.transform.position = new Vector3(emit.transform.position.x, emit.transform.position.y, transform.position.z);
	}

}
