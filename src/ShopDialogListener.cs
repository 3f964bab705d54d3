/*
 * Runs a pop-up purchase dialog. It scales the box in and freezes game time once that animation
 * ends. It then starts a purchase chosen by the parent object's name, applies the item when the
 * billing event reports it, and restores normal time when the dialog is destroyed.
 */
using UnityEngine;

public class ShopDialogListener : MonoBehaviour {

	public GameObject alertBoxBody;
	// Use this for initialization
	void Awake () {
		iTween.ScaleFrom(alertBoxBody,iTween.Hash("x",0,"y",0,"z",0,"Time",0.6f,"ignoretimescale",true));
		// The 0.6 second delay matches the scale-in time, so the game freezes only after the box
		// has finished growing.
		Invoke("pauseGame",0.6f);
	}

	void Start () {

	}

	void pauseGame(){
		Time.timeScale=0;
	}

	public void closeDialogButtonClicked(){

		Destroy(gameObject.transform.parent.gameObject);
	}

	public void confirmPurchaseButtonClicked(){

		// Only these two clone names start a purchase; under any other parent the button does
		// nothing.
		if(gameObject.transform.parent.gameObject.name == "UnlimitedEnergyDialog(Clone)"){

			GameBillingManager.itemPurchaseCompleteEvent += new GameBillingManager.SuccessfullPurchaseEvent(InappPurchaseSuccessfull);
			GameBillingManager.purchase(GameBillingManager.UNLIMITED_ENERGY_ID);

		}else if(gameObject.transform.parent.gameObject.name == "RemoveAdsDialog(Clone)"){

			GameBillingManager.itemPurchaseCompleteEvent += new GameBillingManager.SuccessfullPurchaseEvent(InappPurchaseSuccessfull);
			GameBillingManager.purchase(GameBillingManager.REMOVE_ADS_ID);

		}

	}


	public void InappPurchaseSuccessfull (string itemKey) {

		Debug.Log("InAppSuccessfull KEY "+itemKey);

		if(itemKey.Equals(GameBillingManager.UNLIMITED_ENERGY_ID)){
			StoreItemsManagerScript.unlockUnlimitedEnergy();
		}

		if (itemKey.Equals(GameBillingManager.REMOVE_ADS_ID)) {
			StoreItemsManagerScript.turnOffAds();
		}

		Destroy(gameObject.transform.root.gameObject);

	}

	void OnDestroy(){
		// Undoes pauseGame however the dialog goes away, whether closed, bought or destroyed with
		// its root.
		Time.timeScale=1;
	}
}
