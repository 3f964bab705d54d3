// Plays Unity's part for the scripts: it builds the objects that the prefabs hold, sends the buttons'
// messages and runs frames through the engine stand-in. The tests build their objects here too.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part for the scripts. Each Main command builds an object the way its prefab holds
/// it, sends a button message, or runs frames through the stub engine. A line with the coins,
/// label, time scale, menu, second team and root objects follows every command. The tests build
/// their objects through the same public methods.
/// </summary>
public static class Program {

	/// <summary>
	/// The root starts inactive, so the listener's Awake waits until coinsCounter and
	/// menuItemsWidget are set; SetActive(true) then runs it. previousState is set first, so it is
	/// already in place when Awake runs.
	/// </summary>
	public static StoreMenuListener Store(MenuManager.MenuState previous) {
		MenuManager.previousState = previous;
		GameObject root = new GameObject("StoreMenu(Clone)");
		root.SetActive(false);
		StoreMenuListener store = root.AddComponent<StoreMenuListener>();
		store.coinsCounter = Child(root, "CoinsCounter").AddComponent<UILabel>();
		store.menuItemsWidget = Child(root, "MenuItemsWidget");
		root.SetActive(true);
		return store;
	}

	/// <summary>
	/// The listener sits on the DialogBody child, not on the (Clone) root. The body stays inactive
	/// until alertBoxBody is set, so Awake runs with that field filled.
	/// </summary>
	public static ShopDialogListener Dialog(string name) {
		GameObject root = new GameObject(name + "(Clone)");
		GameObject body = Child(root, "DialogBody");
		body.SetActive(false);
		ShopDialogListener dialog = body.AddComponent<ShopDialogListener>();
		dialog.alertBoxBody = Child(root, "AlertBox");
		body.SetActive(true);
		return dialog;
	}

	/// <summary>
	/// The statics are set before the manager is added, because AddComponent on an active object
	/// runs its Awake at once.
	/// </summary>
	public static void Match(string team, bool tournament) {
		GameConstants.mySelectedTeam = team;
		ControllerScript.isTorunament = tournament;
		new GameObject("TournamentManager").AddComponent<TorunametManagerScript>();
	}

	public static GameObject Player() {
		GameObject player = new GameObject("Player");
		player.AddComponent<Player_Script>();
		player.AddComponent<Animation>();
		player.AddComponent<Test>();
		Child(player, "TackleOptimizer").AddComponent<TackleAnimationOptimizerScript>();
		return player;
	}

	/// <summary>
	/// Only transform.parent links the two objects; the child is still its own entry in
	/// GameObject.live.
	/// </summary>
	static GameObject Child(GameObject parent, string name) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static void Main() {
		new GameObject("UI") { tag = "UI" }.AddComponent<AdManager>();
		MonoBehaviour opened = null;
		UILabel label = null;
		string line;
		// Each line is a command word and an optional argument. Every line, even an unknown
		// command, prints the state line after it.
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ');
			string arg = words.Length > 1 ? words[1] : "";
			switch (words[0]) {
			case "store":
				if (Enum.TryParse(arg, out MenuManager.MenuState previous)) {
					StoreMenuListener store = Store(previous);
					opened = store;
					label = store.coinsCounter;
				}
				break;
			case "dialog":
				opened = Dialog(arg);
				break;
			case "tournament":
			case "friendly":
				Match(arg, words[0] == "tournament");
				break;
			case "player":
				Player();
				break;
			case "click":
				// After a dialog command, this message goes to DialogBody, which holds the
				// listener.
				opened?.gameObject.SendMessage(arg);
				break;
			case "wait":
				// Seconds that cannot be read give 0 and no frames. For example, "wait 0.6" rounds
				// to 6, which gives six frames of 0.1 seconds, each scaled by timeScale.
				float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds);
				for (int i = 0; i < Math.Round(seconds * 10); i++) Time.Frame(0.1f);
				break;
			}
			Console.WriteLine("coins=" + GameConstants.getCoins() + " label=" + label?.text + " timeScale=" + Time.timeScale + " menu=" + MenuManager.state
				+ " team2=" + ControllerScript.team2 + " objects=" + string.Join(",", GameObject.live.Where(g => g.transform.parent == null).Select(g => g.name)));
		}
	}
}
