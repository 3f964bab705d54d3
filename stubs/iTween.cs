// Stand-in for the iTween animation plug-in: Hash builds the arguments; the tweens draw nothing.
using System.Collections;
using UnityEngine;

public class iTween {

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash.Add(args[i], args[i + 1]);
		return hash;
	}

	public static void ScaleFrom(GameObject target, Hashtable args) {
	}
}
