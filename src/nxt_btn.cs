/*
 * Loads the stored scene when called, and Awake keeps the latest instance in a static.
 */
using UnityEngine;

public class nxt_btn : MonoBehaviour
{
	public static nxt_btn instance;
	public string scene_name;

	void Awake()
	{
		instance = this;
	}

	public void nxt_fun()
	{
		Application.LoadLevel(scene_name);
	}
}
