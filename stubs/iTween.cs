// Stand-in for iTween, the third-party Unity tween library: a tween ends at once where it would end.
using System.Collections;
using UnityEngine;

public class iTween
{
	public enum EaseType { easeOutElastic, easeOutExpo }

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
		target.transform.position = (Vector3)args["position"];
	}

	/// <summary>
	/// Scaling from a size ends where the object already is, so nothing changes.
	/// </summary>
	public static void ScaleFrom(GameObject target, Hashtable args)
	{
	}
}
