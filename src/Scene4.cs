/*
 * Plays two timed moves of one object, each started once when the shared counter TriggerScript.val
 * reaches 6 and then 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Scene4 : MonoBehaviour
{
	public List<GameObject> listofthing = new List<GameObject>();

	void Start()
	{
        if (PlayerPrefs.GetInt("s4btn") == 1)
        {
            listofthing[3].transform.localPosition = new Vector2(497, -280);
        }
	}
	void Update()
	{
		if (TriggerScript.val == 6)
		{
			// Bumping the counter to 7 before starting the coroutine keeps this branch from firing
			// on later frames; the 8 branch does the same, leaving 9.
			TriggerScript.val++;
			Debug.Log("i m in "+TriggerScript.val);
			StartCoroutine("nxt_thing");
		}

		if (TriggerScript.val == 8)
		{
			TriggerScript.val++;
			Debug.Log("i m in "+TriggerScript.val);
			StartCoroutine("nxt_thing2");

		}
	}

	IEnumerator nxt_thing()
	{
		yield return new WaitForSeconds(2);
		// The object moves with exponential ease-in over 1 s, and the sound plays as the move
		// ends.
		iTween.MoveTo(listofthing[0], iTween.Hash("x", 3.38f, "islocal", true, "time", 1f, "easetype", iTween.EaseType.easeInExpo));

		yield return new WaitForSeconds(1);
		listofthing[2].GetComponent<AudioSource>().Play();
		yield return null;
	}
	IEnumerator nxt_thing2()
	{
		yield return new WaitForSeconds(3);
		iTween.MoveTo(listofthing[0], iTween.Hash("x", 12.43f, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.linear));
		yield return null;

	}
}
