/*
 * Shows the chosen cake's body and three mix sprites, then handles door and machine buttons that
 * toggle which objects are active. Awake picks the sprites from Scene1's cake_value. Each of the
 * four button handlers swaps a set of objects in listofthings, and both off handlers enable the
 * BoxCollider on listofthings[4].
 */
using System.Collections.Generic;
using UnityEngine;

public class Scene5 : MonoBehaviour
{
	public List<Sprite> listofbody = new List<Sprite>();
	public List<Sprite> listofmix0 = new List<Sprite>();
	public List<Sprite> listofmix1 = new List<Sprite>();
	public List<Sprite> listofmix2 = new List<Sprite>();
	

	/// <summary>
	/// Counts door_onbtn presses; the code here only logs it.
	/// </summary>
	public int value;

	public List<GameObject> listofthings = new List<GameObject>();
	void Awake()
	{
		// All four lists are indexed by the same cake_value (0 to 4), so each must hold at least
		// five sprites in matching order.
		listofthings[14].GetComponent<SpriteRenderer>().sprite = listofbody[Scene1.cake_value];
		listofthings[15].GetComponent<SpriteRenderer>().sprite = listofmix0[Scene1.cake_value];
		listofthings[16].GetComponent<SpriteRenderer>().sprite = listofmix1[Scene1.cake_value];
		listofthings[17].GetComponent<SpriteRenderer>().sprite = listofmix2[Scene1.cake_value];
	}
    void Start()
    {
        // The object moves only when the flag is 1; nothing in this file writes it.
        if (PlayerPrefs.GetInt("s5btn") == 1)
        {
            listofthings[19].transform.localPosition = new Vector2(510, -280);         
        }
    }
	void Update()
	{
		

	}

	public void door_onbtn()
	{
		value++;
		Debug.Log("value= "+value);
		listofthings[1].SetActive(false);
		listofthings[3].SetActive(false);
		listofthings[2].SetActive(true);

	}

	public void door_offbtn()
	{
		listofthings[0].SetActive(false);

		listofthings[2].SetActive(false);
		listofthings[3].SetActive(true);
		listofthings[10].GetComponent<SpriteRenderer>().enabled = false;
		listofthings[11].GetComponent<SpriteRenderer>().enabled = true;
		listofthings[4].GetComponent<BoxCollider>().enabled = true;
		listofthings[5].GetComponent<Animator>().enabled = false;



	}

	public void machine_onbtn()
	{

		listofthings[6].SetActive(false);
		listofthings[8].SetActive(false);
		listofthings[12].GetComponent<SpriteRenderer>().enabled = false;
		listofthings[9].SetActive(true);
		// The Animator on listofthings[5] runs only while the machine is on; both off handlers
		// disable it.
		listofthings[5].GetComponent<Animator>().enabled = true;


		listofthings[2].SetActive(true);
		listofthings[1].SetActive(false);
		listofthings[3].SetActive(false);

	}

	public void machine_offbtn()
	{

		listofthings[7].SetActive(false);
		listofthings[9].SetActive(false);
        listofthings[12].GetComponent<SpriteRenderer>().enabled = false;
        listofthings[13].GetComponent<SpriteRenderer>().enabled = true;

        listofthings[4].GetComponent<BoxCollider>().enabled = true;
        
		listofthings[8].SetActive(true);
		listofthings[5].GetComponent<Animator>().enabled = false;
		listofthings[2].SetActive(false);
		listofthings[3].SetActive(true);
	}

}
