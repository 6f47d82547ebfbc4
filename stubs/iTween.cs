// Stand-in for the iTween tweening asset: MoveTo adds a component that moves its object over
// "time" seconds of scaled time to "position", or to "x" alone, eased linear or easeOutBack.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack }

	Hashtable args;
	Vector3 from;
	float elapsed;

	/// <summary>Pairs of key and value; keys are read whatever their case.</summary>
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		target.AddComponent<iTween> ().args = args;
	}

	void Start () {
		from = transform.position;
	}

	void Update () {
		elapsed += Time.deltaTime;
		float time = Convert.ToSingle (args["time"]);
		float t = Math.Min (elapsed / time, 1);
		if (EaseType.easeOutBack.Equals (args["easetype"])) {
			t -= 1;
			t = t * t * (2.70158f * t + 1.70158f) + 1;
		}
		Vector3 to = args.ContainsKey ("position") ? (Vector3)args["position"] : new Vector3 (Convert.ToSingle (args["x"]), from.y, from.z);
		transform.position = new Vector3 (from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (elapsed >= time) Destroy (this);
	}
}
