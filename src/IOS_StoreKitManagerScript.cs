/// <summary>
/// Declares purchase and restore events shaped like GameBillingManager's; nothing in this class
/// raises them.
/// </summary>
public class IOS_StoreKitManagerScript {

	public delegate void PurchaseCompleteEvent(string itemKey);
	public delegate void SuccessfullRestoreEvent(string itemsID);

	public static event PurchaseCompleteEvent itemPurchaseCompleteEvent;
	public static event SuccessfullRestoreEvent itemRestoreSuccessfullEvent;
}
