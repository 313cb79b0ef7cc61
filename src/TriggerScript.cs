using UnityEngine;

public class TriggerScript : MonoBehaviour
{
	// The shared step counter that Scene2, Scene4 and s4btn read and bump.
	public static int val;

	// Counts one step and turns this object's collider off, so each object counts once.
	void OnMouseDown()
	{
		val++;
		GetComponent<BoxCollider>().enabled = false;
	}
}
