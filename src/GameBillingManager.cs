/// <summary>
/// Turns the billing service's answers into static events for subscribers. RestoreProducts raises
/// itemRestoreSuccessfullEvent once with every owned id joined by commas, such as
/// "remove_ads,unlimited_energy", or an empty string when nothing is owned. With no subscriber, the
/// service is not even asked, because ?. skips evaluating the arguments.
/// </summary>
public class GameBillingManager {

	public const string COINS_100_ID = "coins_100";
	public const string COINS_300_ID = "coins_300";
	public const string COINS_500_ID = "coins_500";
	public const string REMOVE_ADS_ID = "remove_ads";
	public const string UNLIMITED_ENERGY_ID = "unlimited_energy";

	public delegate void SuccessfullPurchaseEvent(string itemKey);
	public delegate void SuccessfullRestoreEvent(string itemsID);

	public static event SuccessfullPurchaseEvent itemPurchaseCompleteEvent;
	public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;

	// Raises the id of a purchase that went through, string.Empty for one that did not.
	public static void purchase(string itemKey){
		itemPurchaseCompleteEvent?.Invoke(BillingService.Purchase(itemKey) ? itemKey : string.Empty);
	}

	public static void RestoreProducts(){
		itemRestoreSuccessfullEvent?.Invoke(string.Join(",", BillingService.OwnedProducts()));
	}
}
