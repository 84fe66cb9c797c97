// Stand-in for iTween: MoveTo moves the object to "position" over "time" seconds ("islocal" for the
// local position), on scaled time as iTween does by default.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;
	bool local;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		var tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.enabled = true;
		tween.elapsed = 0;
		tween.local = args["islocal"] is bool b && b;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.to = (Vector3)args["position"];
		tween.time = args["time"] is float t ? t : 1f;
	}

	void Update()
	{
		elapsed += Time.unscaledDeltaTime * Time.timeScale;
		float k = Mathf.Min(1f, time > 0 ? elapsed / time : 1f);
		var at = from + (to - from) * k;
		if (local) transform.localPosition = at; else transform.position = at;
		if (k >= 1f) enabled = false;
	}
}
