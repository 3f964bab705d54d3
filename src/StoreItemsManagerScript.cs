/*
 * Sets the PlayerPrefs flags for unlimited energy and turned-off ads.
 */
using UnityEngine;

public class StoreItemsManagerScript {

	public static void unlockUnlimitedEnergy(){
		PlayerPrefs.SetInt("UnlimitedEnergy",1);
	}

	public static void turnOffAds(){
		PlayerPrefs.SetInt("AdsOff",1);
	}
}
