/*
 * Shows an ad for the current state unless ads were turned off.
 */
using UnityEngine;

public class AdManager : MonoBehaviour {

	public void ChangeState(){
		if(PlayerPrefs.GetInt("AdsOff")==0){
			AdNetwork.Show(AdConstants.currentState.ToString());
		}
	}
}
