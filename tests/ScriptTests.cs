// The scripts' jobs, through the objects that the example builds as the prefabs hold them. One class: the stand-ins
// hold static state, so the tests run one after another.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptTests : IDisposable {

	/// <summary>
	/// Each test starts with ads on and energy locked. Coins is left as it is, so the coin test
	/// reads its starting balance first.
	/// </summary>
	public ScriptTests() {
		PlayerPrefs.SetInt("AdsOff", 0);
		PlayerPrefs.SetInt("UnlimitedEnergy", 0);
	}

	/// <summary>
	/// Empties the paid set, so a product paid in one test does not make later purchases go
	/// through.
	/// </summary>
	public void Dispose() {
		BillingService.paid.Clear();
	}

	/// <summary>
	/// Returns what was written to the console while action ran. The stub's Debug.Log writes there,
	/// so ad and animation logs are caught.
	/// </summary>
	static string Log(Action action) {
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(log);
		action();
		Console.SetOut(console);
		return log.ToString();
	}

	/// <summary>
	/// Checks the root, so a dialog counts as gone only when its whole (Clone) object has left the
	/// scene, not just DialogBody.
	/// </summary>
	static bool Live(Component script) {
		return GameObject.live.Contains(script.transform.root.gameObject);
	}

	/// <summary>
	/// Adds a new UI-tagged AdManager; ones made by earlier tests stay in the scene.
	/// </summary>
	static AdManager UI() {
		return new GameObject("UI") { tag = "UI" }.AddComponent<AdManager>();
	}

	[Fact]
	public void CoinPackAddsItsCoinsOncePerPaidPurchase() {
		StoreMenuListener store = Program.Store(MenuManager.MenuState.MAIN_MENU);
		int coins = GameConstants.getCoins();
		// The unpaid 300 pack must leave the balance alone. The two paid 100 packs must then add
		// exactly 200 and show the new total in the label.
		store.Coins300ButtonClicked();
		Assert.Equal(coins, GameConstants.getCoins());
		BillingService.paid.Add(GameBillingManager.COINS_100_ID);
		store.Coins100ButtonClicked();
		store.Coins100ButtonClicked();
		Assert.Equal(coins + 200, GameConstants.getCoins());
		Assert.Equal((coins + 200).ToString(), store.coinsCounter.text);
	}

	[Fact]
	public void StoreUnlocksPaidItemsAndAdsStayOff() {
		StoreMenuListener store = Program.Store(MenuManager.MenuState.MAIN_MENU);
		AdManager ads = UI();
		// With AdsOff at 0, the ad for OnMainMenu, the default state, is logged.
		Assert.Contains("Ad OnMainMenu", Log(ads.ChangeState));
		BillingService.paid.Add(GameBillingManager.REMOVE_ADS_ID);
		BillingService.paid.Add(GameBillingManager.UNLIMITED_ENERGY_ID);
		store.RemoveAdsButtonClicked();
		store.UnlimitedEnergyButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlimitedEnergy"));
		Assert.DoesNotContain("Ad ", Log(ads.ChangeState));
	}

	[Fact]
	public void RestoreUnlocksOnlyOwnedItems() {
		BillingService.paid.Add(GameBillingManager.REMOVE_ADS_ID);
		Program.Store(MenuManager.MenuState.MAIN_MENU).restorePurchasesButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("AdsOff"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlimitedEnergy"));
	}

	[Fact]
	public void BackButtonOpensThePreviousMenu() {
		StoreMenuListener store = Program.Store(MenuManager.MenuState.SELECTION_MENU);
		store.BackButtonClicked();
		Assert.Equal(MenuManager.MenuState.SELECTION_MENU, MenuManager.state);
		Assert.Contains(GameObject.live, g => g.name == "SelectionMenu(Clone)");
		Assert.False(Live(store));
		// The next check expects an ad log, so an AdManager is put in the scene first.
		UI();
		Assert.Contains("Ad OnMainMenu", Log(Program.Store(MenuManager.MenuState.MAIN_MENU).BackButtonClicked));
		Assert.Equal(MenuManager.MenuState.MAIN_MENU, MenuManager.state);
	}

	[Fact]
	public void ShopDialogPausesTheGameUntilClosed() {
		ShopDialogListener dialog = Program.Dialog("RemoveAdsDialog");
		// Time.time is shared across tests, but Invoke counts from the current time, so only the
		// 0.5 and then 0.6 seconds since the dialog opened matter.
		Time.Frame(0.5f);
		Assert.Equal(1, Time.timeScale);
		Time.Frame(0.1f);
		Assert.Equal(0, Time.timeScale);
		dialog.closeDialogButtonClicked();
		Assert.False(Live(dialog));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void ShopDialogConfirmUnlocksOnlyAPaidItem() {
		ShopDialogListener energy = Program.Dialog("UnlimitedEnergyDialog");
		BillingService.paid.Add(GameBillingManager.UNLIMITED_ENERGY_ID);
		energy.confirmPurchaseButtonClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("UnlimitedEnergy"));
		Assert.False(Live(energy));
		Program.Dialog("RemoveAdsDialog").confirmPurchaseButtonClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("AdsOff"));
	}

	[Fact]
	public void TournamentManagerStaysAloneAndOnlyInTournaments() {
		// In a friendly match, no object holding the manager may stay in the scene.
		Program.Match("Spain", false);
		Assert.DoesNotContain(GameObject.live, g => g.GetComponent<TorunametManagerScript>() != null);
		Program.Match("Spain", true);
		Program.Match("Spain", true);
		// Two tournament matches must still leave only one manager.
		Assert.Single(GameObject.live, g => g.GetComponent<TorunametManagerScript>() != null);
		// Take(4) covers the whole list, so team2 must be a listed team other than Spain.
		Assert.Contains(ControllerScript.team2, ControllerScript.getArrayOfTeams().Take(4));
		Assert.NotEqual("Spain", ControllerScript.team2);
	}

	[Fact]
	public void PlayerRunsThenTackles() {
		Animation animation = Program.Player().GetComponent<Animation>();
		Time.Frame(0.1f);
		Assert.True(animation.IsPlaying("running"));
		// The stub's clips last one second, so running has ended and tackle must be playing.
		Time.Frame(1);
		Assert.True(animation.IsPlaying("tackle"));
	}
}
