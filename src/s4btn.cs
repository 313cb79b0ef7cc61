/*
 * Lets the player pick a fruit. fruite_btn opens the choice and advances TriggerScript.val.
 * btn_fun then applies the chosen index to several parallel sprite and particle lists before
 * sprite_On reveals the result over time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class s4btn : MonoBehaviour
{
	public GameObject fruiteObj;
	public GameObject fruitebtn;
	public static int value;
	public List<GameObject> listofbtn = new List<GameObject>();
	public List<GameObject> listofbc_false = new List<GameObject>();
	public List<GameObject> listofbc_true = new List<GameObject>();
	public List<SpriteRenderer> listoffruite_sp = new List<SpriteRenderer>();
	public List<Sprite> listoffruite_texture = new List<Sprite>();
	public List<ParticleSystem> listoffruite_par = new List<ParticleSystem>();
	public List<Sprite> listofsp0 = new List<Sprite>();
	public List<Sprite> listofsp1 = new List<Sprite>();
	public List<Sprite> listofsp2 = new List<Sprite>();
	public List<GameObject> listofthings = new List<GameObject>();
	public void fruite_btn()
	{
		fruitebtn.SetActive(false);
		iTween.Stop(GameObject.Find("fruitesObj"));
		if (listofbc_false.Count > 0)
		{
			foreach (GameObject obj in listofbc_false)
			{
				if (obj.GetComponent<BoxCollider>())
				{
					obj.GetComponent<BoxCollider>().enabled = false;
				}
			}
		}
		fruiteObj.SetActive(true);
		// This increment is one of the steps that the scene scripts polling TriggerScript.val
		// respond to.
		TriggerScript.val++;
		Debug.Log("count= " + TriggerScript.val);


	}

	public void btn_fun(int val)
	{
		fruiteObj.SetActive(false);
		listoffruite_par[val].Play();
		listofthings[3].GetComponent<AudioSource>().Play();
		// val indexes listoffruite_par, listoffruite_texture and the three listofsp lists, so each
		// list needs an entry for every button's index; the index is also kept in the static value
		// field.
		value = val;
		if (listoffruite_sp.Count > 0)
		{
			foreach (SpriteRenderer obj in listoffruite_sp)
			{
				obj.sprite = listoffruite_texture[val];
			}
		}

		listofthings[0].GetComponent<SpriteRenderer>().sprite = listofsp0[val];
		listofthings[1].GetComponent<SpriteRenderer>().sprite = listofsp1[val];
		listofthings[2].GetComponent<SpriteRenderer>().sprite = listofsp2[val];
		StartCoroutine("sprite_On");
	}

	IEnumerator sprite_On()
	{
		// With three renderers, the code waits 2 s, enables them at 2.0, 2.2 and 2.4 s, and turns
		// the colliders on at 2.6 s.
		yield return new WaitForSeconds(2);
		if (listoffruite_sp.Count > 0)
		{
			foreach (SpriteRenderer sp in listoffruite_sp)
			{
				sp.enabled = true;
				yield return new WaitForSeconds(0.2f);
			}
		}

		if (listofbc_true.Count > 0)
		{
			foreach (GameObject obj in listofbc_true)
			{
				if (obj.GetComponent<BoxCollider>())
				{
					obj.GetComponent<BoxCollider>().enabled = true;
					// Scale_script is enabled only on objects that also have a BoxCollider.
					if(obj.GetComponent<Scale_script>())
					{
						obj.GetComponent<Scale_script>().enabled = true;
					}
				}
			}
		}

		listofthings[4].GetComponent<AudioSource>().Play();

	}
}
