/*
 * At Start, copies the level's criminal count into Controller.criminals, then watches it each
 * frame. When the count reaches zero, the level is marked complete once. One second later the
 * completion message appears, and four seconds after that play stops and the score table appears.
 * Neither is shown if the player has crashed.
 */
using System;
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Criminal_Counter : MonoBehaviour
{
	public bool complete;
	public int criminals;
	public GameObject message_Complete;
	public GameObject scoreTable;
	public Criminal_Counter()
	{
		criminals = 1;
	}

	public virtual void Start()
	{
		Controller.criminals = criminals;
	}

	public virtual void Update()
	{
		if (!complete)
		{
			if (!(Controller.criminals >= 1))
			{
				Controller.complete = true;
				complete = true;
				StartCoroutine(Complete());
			}
		}
	}

	public virtual IEnumerator Complete()
	{
		yield return new WaitForSeconds(1);
		if (!Controller.crashed)
		{
			UnityEngine.Object.Instantiate(message_Complete);
		}
		yield return new WaitForSeconds(4);
		Controller.canPlay = false;
		Player.accelerating = false;
		if (!Controller.crashed)
		{
			UnityEngine.Object.Instantiate(scoreTable);
		}
	}

}
