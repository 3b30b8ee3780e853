// Stand-in for iTween: a component that moves its object in a straight line over the frames of a given time.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private Vector3 from, to;
	private float time, elapsed;
	private string oncomplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, position, time, null);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Vector3 position = target.transform.position;
		position.x = Convert.ToSingle(args["x"]);
		MoveTo(target, position, Convert.ToSingle(args["time"]), (string)args["oncomplete"]);
	}

	/// <summary>
	/// A new move replaces the object's running one, except a repeat of it: callers may ask again every frame.
	/// </summary>
	private static void MoveTo(GameObject target, Vector3 position, float time, string oncomplete)
	{
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		if (tween.elapsed < tween.time && tween.to.Equals(position)) return;
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.elapsed = 0;
		tween.oncomplete = oncomplete;
	}

	void Update()
	{
		if (elapsed >= time) return;
		elapsed += Time.deltaTime;
		transform.position = elapsed < time ? from + (to - from) * (elapsed / time) : to;
		if (elapsed >= time && oncomplete != null)
			gameObject.SendMessage(oncomplete);
	}
}
