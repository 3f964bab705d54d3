// Stand-in for the ad network: it shows nothing and logs which ad placement it was asked for.
using UnityEngine;

public static class AdNetwork {

	public static void Show(string placement) {
		Debug.Log("Ad " + placement);
	}
}
