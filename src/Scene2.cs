/*
 * Runs a machine sequence driven by the shared counter TriggerScript.val: Update watches for the
 * values 9, 14 and 16, and each match plays one stage. Awake shows the character chosen in Scene1,
 * and a stored PlayerPrefs flag repositions an object on later visits. At 16 the counter resets to
 * 0 and the scene hands off to Scene4 through nxt_btn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene2 : MonoBehaviour
{
	public List<GameObject> listofbtn = new List<GameObject>();
	public List<GameObject> listofthing = new List<GameObject>();
	public List<GameObject> listofchar = new List<GameObject>();
	public List<GameObject> listofchar1 = new List<GameObject>();

	// Use this for initialization
	void Awake()
	{

		foreach(GameObject g in listofchar)
		{
			g.SetActive(false);
		}
		foreach (GameObject g in listofchar1)
		{
			g.SetActive(false);
		}
		// The static char_value keeps its value across scene loads, so this shows the same
		// character Scene1 picked.
		listofchar[Scene1.char_value].SetActive(true);

	}
	void Start()
	{
        // The flag is written only when this scene's sequence finishes, so only later visits move
        // this object.
        if (PlayerPrefs.GetInt("s2btn") == 1)
        {
          listofthing[10].transform.localPosition = new Vector2(508, -257);  
        }
	}
	// Update is called once per frame
	void Update()
	{
		if (TriggerScript.val == 9)
		{
			// Incrementing first makes each branch fire once: after the 9 branch the counter is
			// 10, so the next frame skips it.
			TriggerScript.val++;
			listofthing[11].GetComponent<AudioSource>().Play();
			StartCoroutine("wait_sec");
		}

		if (TriggerScript.val == 14)
		{

			TriggerScript.val++;
			Debug.Log("i m in val0= " + TriggerScript.val);
			listofthing[13].GetComponent<SpriteRenderer>().enabled = true;
			listofbtn[1].SetActive(true);
		}

		if (TriggerScript.val == 16) 
		{
			Debug.Log("i m in val1= " + TriggerScript.val);
			// Resetting to 0 stops this branch from running again on the next frame.
			TriggerScript.val = 0;
            PlayerPrefs.SetInt("s2btn", 1);
			Invoke("wait_nxt", 2);
			listofthing[18].SetActive(false);

		}
	}
	void wait_nxt()
	{
		nxt_btn.instance.scene_name = "Scene4"; 
		nxt_btn.instance.nxt_fun();
	}
	IEnumerator wait_sec()
	{
		// After 1 s the scene is revealed; 3 s later three objects slide over 0.4 s; then two more
		// 1 s steps swap listofthing[0] for listofthing[1].
		yield return new WaitForSeconds(1);
		listofthing[7].GetComponent<SpriteRenderer>().sortingOrder = 20;
		listofthing[5].SetActive(true);
		listofthing[19].SetActive(false);
		listofthing[20].SetActive(true);
		listofthing[21].SetActive(true);
		yield return new WaitForSeconds(3);
		iTween.MoveTo(listofthing[4], iTween.Hash("x", 3.95f, "time", 0.4f, "islocal", true, "easetype", "linear"));

		iTween.MoveTo(listofthing[16], iTween.Hash("x", -3.95f, "time", 0.4f, "islocal", true, "easetype", "linear"));
		iTween.MoveTo(listofthing[17], iTween.Hash("x", 2.3f, "time", 0.4f, "islocal", true, "easetype", "linear"));
		listofthing[14].GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1);
		listofthing[18].SetActive(true);
       	listofthing[12].GetComponent<AudioSource>().Play();
		listofbtn[0].SetActive(false);
		listofthing[2].SetActive(true);

		yield return new WaitForSeconds(1);
		listofthing[0].SetActive(false);
		listofthing[1].SetActive(true);
		listofthing[15].GetComponent<AudioSource>().Play();
		listofthing[8].GetComponent<SpriteRenderer>().enabled = true;
	}

	public void machine_closefun()
	{
		listofbtn[0].SetActive(false);
		listofthing[0].SetActive(false);
		listofthing[1].SetActive(true);
		listofthing[2].SetActive(true);
	}

	public void machine_openfun()
	{
		listofbtn[1].SetActive(false);
		listofthing[1].SetActive(false);
		listofthing[0].SetActive(true);
		listofthing[13].GetComponent<SpriteRenderer>().enabled = false;
		listofthing[3].SetActive(true);
		listofthing[9].GetComponent<SpriteRenderer>().enabled = true;
	}
}
