// A small working replacement for iTween, written from the game's calls: MoveTo slides an object's
// local x along an easing and then sends its oncomplete message; Stop ends an object's tweens.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInExpo
	}

	float from, to, time, begin;
	EaseType easetype;
	string oncomplete;
	GameObject target;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localPosition.x;
		// Only the x key is read here, while iTween's MoveTo also takes y, z or position.
		tween.to = Convert.ToSingle(args["x"]);
		tween.time = Convert.ToSingle(args["time"]);
		tween.begin = Time.time;
		tween.easetype = (EaseType)Enum.Parse(typeof(EaseType), args["easetype"].ToString());
		tween.oncomplete = (string)args["oncomplete"];
		tween.target = (GameObject)args["oncompletetarget"] ?? target;
	}

	public static void Stop(GameObject target)
	{
		foreach (Component component in target.components)
		{
			if (component is iTween tween)
			{
				tween.enabled = false;
			}
		}
	}

	void Update()
	{
		float t = (Time.time + 0.001f - begin) / time;
		if (t < 1)
		{
			if (easetype == EaseType.easeInExpo)
			{
				t = (float)Math.Pow(2, 10 * (t - 1));
			}
			transform.localPosition = new Vector2(from + (to - from) * t, transform.localPosition.y);
			return;
		}
		transform.localPosition = new Vector2(to, transform.localPosition.y);
		enabled = false;
		if (oncomplete != null)
		{
			target.SendMessage(oncomplete);
		}
	}
}
