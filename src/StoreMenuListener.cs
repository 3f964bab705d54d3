/*
 * Drives the store menu. Coin, ad-removal and energy buttons start purchases by ID through
 * GameBillingManager, first subscribing inappPurchaseComplete, which credits coins or unlocks
 * items and then unsubscribes itself. The restore button subscribes restoreSuccessfull, which
 * unlocks whatever non-consumables appear in the returned ID string. The back button reopens the
 * menu named by MenuManager.previousState, updates both state values and destroys the store's
 * root. OnDestroy removes the handlers from both billing classes.
 */
using UnityEngine;

public class StoreMenuListener : MonoBehaviour {

	public UILabel coinsCounter;

	public GameObject menuItemsWidget;

	int coinsToPurchase;

	// Use this for initialization
	void Awake () {
		MenuManager.setVisibleAnimated(menuItemsWidget);
	}

	public void BackButtonClicked()
	{
		// Each branch copies state into previousState before overwriting state, so these two
		// assignments must stay in this order. If previousState matches none of the listed states,
		// nothing happens and the store stays open.
		if(MenuManager.previousState==MenuManager.MenuState.SELECTION_MENU)
		{
			Instantiate(Resources.Load("Menus/SelectionMenu"));//Menu Change
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.SELECTION_MENU;
			Destroy(transform.root.gameObject);
		}
		
		else if(MenuManager.previousState==MenuManager.MenuState.HUD_MENU)
		{
			
			// No prefab is loaded here: destroying the store root is what returns to the HUD that
			// is already present.
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.HUD_MENU;
			Destroy(transform.root.gameObject);
		}
		
		else if(MenuManager.previousState==MenuManager.MenuState.MAIN_MENU)
		{
			
			// The ad state change runs only when an object tagged UI exists; the main menu is
			// loaded either way.
			GameObject UI = GameObject.FindGameObjectWithTag("UI");
			if(UI != null)
			{
				
				AdConstants.currentState = AdConstants.States.OnMainMenu;
				GameObject.FindGameObjectWithTag("UI").GetComponent<AdManager>().ChangeState();
			}
			
			Instantiate(Resources.Load("Menus/MainMenu"));
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.MAIN_MENU;
			Destroy(transform.root.gameObject);
		}
		
		else if(MenuManager.previousState==MenuManager.MenuState.KNOCKOUT_MENU)
		{
			
			Instantiate(Resources.Load("Menus/KnockoutLevelsMenu"));
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.KNOCKOUT_MENU;
			Destroy(transform.root.gameObject);
		}
		
		else if(MenuManager.previousState==MenuManager.MenuState.TEAM_SELECTION_MENU)
		{
			
			Instantiate(Resources.Load("Menus/TeamSelectMenu"));
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.TEAM_SELECTION_MENU;
			Destroy(transform.root.gameObject);
		}
		
		else if(MenuManager.previousState==MenuManager.MenuState.TOURNAMENT_MENU)
		{
			
			Instantiate(Resources.Load("Menus/TournamentLevelsMenu"));
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.TOURNAMENT_MENU;
			Destroy(transform.root.gameObject);
		}
		
		else if(MenuManager.previousState==MenuManager.MenuState.VERSUS_MENU)
		{
			
			Instantiate(Resources.Load("Menus/VersusMenu"));
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.VERSUS_MENU;
			Destroy(transform.root.gameObject);
		}
		
		
		
		else if(MenuManager.previousState==MenuManager.MenuState.STADIUM_SELECTION_MENU)
		{
			
			Instantiate(Resources.Load("Menus/StadiumSelectMenu"));
			MenuManager.previousState=MenuManager.state;
			MenuManager.state=MenuManager.MenuState.STADIUM_SELECTION_MENU;
			Destroy(transform.root.gameObject);
		}
		
		
		
	}

	public void Coins100ButtonClicked(){
		Debug.Log("inapp   1 ");
		initiateInappPurchase(GameBillingManager.COINS_100_ID);
	}

	public void Coins300ButtonClicked(){

		initiateInappPurchase(GameBillingManager.COINS_300_ID);

	}

	public void Coins500ButtonClicked(){
		initiateInappPurchase(GameBillingManager.COINS_500_ID);
	}

	public void RemoveAdsButtonClicked(){
		initiateInappPurchase(GameBillingManager.REMOVE_ADS_ID);
	}

	public void UnlimitedEnergyButtonClicked(){
		initiateInappPurchase(GameBillingManager.UNLIMITED_ENERGY_ID);
	}

	/// <summary>
	/// Subscribing before RestoreProducts means a listener is already attached if the restore
	/// result is raised during that call.
	/// </summary>
	public void restorePurchasesButtonClicked(){

		GameBillingManager.itemRestoreSuccessfullEvent += new GameBillingManager.SuccessfullRestoreEvent (restoreSuccessfull);
		GameBillingManager.RestoreProducts ();

	}

	/// <summary>
	/// All five purchase buttons go through here. The handler is added before purchase so a result
	/// raised at once is still caught, and inappPurchaseComplete removes it after handling.
	/// </summary>
	void initiateInappPurchase(string inAppKey){
		Debug.Log ("inapp   2 ");
		GameBillingManager.itemPurchaseCompleteEvent += new GameBillingManager.SuccessfullPurchaseEvent(inappPurchaseComplete);
		GameBillingManager.purchase(inAppKey);
	}

	/// <summary>
	/// Does nothing when no label is assigned. Otherwise it shows the stored total, and the tween
	/// starts the label at twice its scale and bounces it back over one second.
	/// </summary>
	void updateCoins(){

		if(coinsCounter != null){
			coinsCounter.text = GameConstants.getCoins().ToString();
			iTween.ScaleFrom(coinsCounter.gameObject,iTween.Hash("x",2,"y",2,"z",2,"Time",1,"EaseType","easeOutBounce"));
		}

	}

	/// <summary>
	/// Each known ID is checked independently. For example, with 50 stored coins, COINS_300_ID
	/// writes 350 and refreshes the label. An empty key changes nothing but still reaches the
	/// unsubscribe at the end.
	/// </summary>
	public void inappPurchaseComplete(string inappKey){
		Debug.Log ("insapp 3 " +inappKey);

		if(inappKey == string.Empty){
		}
		else{
			Debug.Log("insapp 8 "+inappKey);
			if(inappKey.Equals(GameBillingManager.COINS_100_ID)){
				Debug.Log("insapp 9 "+inappKey);
				GameConstants.updateCoins(GameConstants.getCoins()+100);
				updateCoins();
			}

			if(inappKey.Equals(GameBillingManager.COINS_300_ID)){
				GameConstants.updateCoins(GameConstants.getCoins()+300);
				updateCoins();
			}

			if(inappKey.Equals(GameBillingManager.COINS_500_ID)){
				GameConstants.updateCoins(GameConstants.getCoins()+500);
				updateCoins();
			}

			if(inappKey.Equals(GameBillingManager.REMOVE_ADS_ID)){
				StoreItemsManagerScript.turnOffAds();
			}

			if(inappKey.Equals(GameBillingManager.UNLIMITED_ENERGY_ID)){
				StoreItemsManagerScript.unlockUnlimitedEnergy();
			}
		}

		GameBillingManager.itemPurchaseCompleteEvent-=new GameBillingManager.SuccessfullPurchaseEvent(inappPurchaseComplete);
	}

	/// <summary>
	/// Contains is used, so one string listing several restored IDs can unlock both items in a
	/// single call; coin packs are never granted here.
	/// </summary>
	void restoreSuccessfull(string itemsID){

		Debug.Log("restoreSuccessfull -> "+itemsID);

		if(itemsID.Contains(GameBillingManager.UNLIMITED_ENERGY_ID)){
			StoreItemsManagerScript.unlockUnlimitedEnergy();
		}

		if(itemsID.Contains(GameBillingManager.REMOVE_ADS_ID)){
			StoreItemsManagerScript.turnOffAds();
		}
	}

	/// <summary>
	/// Removes handlers from both the iOS StoreKit script and GameBillingManager so neither event
	/// calls into this destroyed listener.
	/// </summary>
	void OnDestroy()
	{
		IOS_StoreKitManagerScript.itemRestoreSuccessfullEvent-=new IOS_StoreKitManagerScript.SuccessfullRestoreEvent(restoreSuccessfull);
		IOS_StoreKitManagerScript.itemPurchaseCompleteEvent-=new IOS_StoreKitManagerScript.PurchaseCompleteEvent(inappPurchaseComplete);

		GameBillingManager.itemPurchaseCompleteEvent-=new GameBillingManager.SuccessfullPurchaseEvent(inappPurchaseComplete);
		GameBillingManager.itemRestoreSuccessfullEvent-=new GameBillingManager.SuccessfullRestoreEvent(restoreSuccessfull);
	}
}
