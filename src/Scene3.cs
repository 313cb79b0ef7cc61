/*
 * Shows the cake chosen in Scene1 on a cart that slides in with its wheels animating, stops, and
 * enables a button. Pressing that button starts particles and animations. The off button stops
 * them, and a coroutine drives the cart out, saves a flag and loads Scene5. The steps run in order
 * because move_complete enables the on button and machineon_fun activates listofthings[1], which
 * machineoff_fun then handles.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Scene3 : MonoBehaviour
{
	public List<Sprite> listofcakeshape = new List<Sprite>();
	public List<Sprite> listofcakebase = new List<Sprite>();
	public List<GameObject> listofthings = new List<GameObject>();
	public List<Animator> listofwheel = new List<Animator>();
	

	void Awake()
	{
		// Both lists are indexed by cake_value (0 to 4), so each needs at least five sprites in
		// matching order.
		listofthings[5].GetComponent<SpriteRenderer>().sprite = listofcakebase[Scene1.cake_value];
		listofthings[6].GetComponent<SpriteRenderer>().sprite = listofcakeshape[Scene1.cake_value];

	}
	void Start()
	{
        if (PlayerPrefs.GetInt("s3btn") == 1)
        {
            listofthings[12].transform.localPosition = new Vector2(495, -291);
        }
		// When the 3-second move to local x 7.92 ends, iTween calls move_complete on this object
		// by name.
		iTween.MoveTo(listofthings[4],iTween.Hash("x" , 7.92f, "islocal", true, "time", 3.0f, "easetype", iTween.EaseType.linear,"oncompletetarget", gameObject, "oncomplete", "move_complete"));
		foreach (Animator anim in listofwheel)
		{
			anim.enabled = true;
		}
	}
	// Update is called once per frame
	void Update()
	{
	}

	void move_complete()
	{
		
		listofthings[7].GetComponent<SpriteRenderer>().enabled = true;
		listofthings[10].GetComponent<AudioSource>().Stop();
		listofthings[0].GetComponent<Button>().enabled = true;
		foreach (Animator anim in listofwheel)
		{
			anim.enabled = false;
		}

	}

	public void machineon_fun()
	{
		listofthings[7].GetComponent<SpriteRenderer>().enabled = false; 
		listofthings[0].GetComponent<Button>().enabled = false;
		listofthings[8].GetComponent<ParticleSystem>().Play();
		listofthings[9].GetComponent<ParticleSystem>().Play();
		listofthings[0].SetActive(false);
		listofthings[1].SetActive(true);        
		listofthings[2].GetComponent<Animator>().enabled = true;
		listofthings[3].GetComponent<Animator>().enabled = true;

               

	}

	public void machineoff_fun()
	{
		listofthings[1].GetComponent<Button>().enabled = false;
		listofthings[7].GetComponent<SpriteRenderer>().enabled = false;
		listofthings[8].GetComponent<ParticleSystem>().Stop();
		listofthings[9].GetComponent<ParticleSystem>().Stop();
		listofthings[1].SetActive(false);
		listofthings[0].SetActive(true);
		StartCoroutine("wait_move");


	}

	IEnumerator wait_move()
	{
		yield return new WaitForSeconds(1);
		listofthings[3].GetComponent<Animator>().enabled = false;
		listofthings[10].GetComponent<AudioSource>().Play();
		// The cart continues from x 7.92 to 15.85 over the same 3 seconds; Scene5 loads 1 + 2 +
		// 1.5 = 4.5 s after machineoff_fun.
		iTween.MoveTo(listofthings[4], iTween.Hash("x", 15.85f, "islocal", true, "time", 3.0f, "easetype", iTween.EaseType.linear));
		foreach (Animator anim in listofwheel)
		{
			anim.enabled = true;
		}
		yield return new WaitForSeconds(2);
		listofthings[11].GetComponent<ParticleSystem>().Play();
		listofthings[13].GetComponent<AudioSource>().Play();
        PlayerPrefs.SetInt("s3btn", 1); 
		yield return new WaitForSeconds(1.5f);
        Application.LoadLevel("Scene5");
	}
}
