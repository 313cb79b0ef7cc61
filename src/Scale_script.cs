using UnityEngine;

public class Scale_script : MonoBehaviour
{
	Vector2 size;

	void Awake()
	{
		size = transform.localScale;
	}

	// Grows and shrinks the object by a tenth, about once a second, so the player sees what to tap.
	void Update()
	{
		float pulse = 1 + 0.1f * (float)System.Math.Sin(Time.time * 6);
		transform.localScale = new Vector2(size.x * pulse, size.y * pulse);
	}
}
