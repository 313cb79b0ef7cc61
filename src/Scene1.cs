/*
 * Starts a round by randomly choosing a cake design and one of the characters. It stores both
 * choices in static fields that later scenes read, then loads the scene named in the name field
 * one second after the bubble is clicked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene1 : MonoBehaviour
{

	
	public string name;
	public static int cake_value;
	public static int char_value;


	public List<Sprite> listofcake_sp = new List<Sprite>();
	public List<GameObject> listofthings = new List<GameObject>();
	public List<GameObject> listofchar = new List<GameObject>();
	// Use this for initialization
	void Start()
	{
		if(listofchar.Count>0)
		{
			foreach(GameObject g in listofchar)
			{
				g.SetActive(false);

			}
		}

		// Random.Range with int arguments excludes the maximum, so cake_value is 0 to 4 and
		// char_value is 0 or 1; listofcake_sp and listofchar must hold at least that many entries.
		cake_value = Random.Range(0, 5);
		char_value = Random.Range(0, 2);
			Debug.Log("Cake_value= " + cake_value);
	 		listofchar[char_value].SetActive(true);
		
		listofthings[0].GetComponent<SpriteRenderer>().sprite = listofcake_sp[cake_value];

		listofthings[1].SetActive(true);
		Invoke("wait_nxt", 3);
	}

	void wait_nxt()
	{
	}

	public void bubble_click()
	{
		iTween.Stop(listofthings[3]);
		listofthings[6].GetComponent<ParticleSystem>().Play();
		listofthings[4].GetComponent<ParticleSystem>().Play();
		listofthings[5].GetComponent<AudioSource>().Play();
		listofthings[7].GetComponent<AudioSource>().Play();
		Invoke("wait_fornxt",1);
	}
	void wait_fornxt()
	{
		Application.LoadLevel(name);
	}

}
