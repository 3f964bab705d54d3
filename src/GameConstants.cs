/*
 * Keeps the chosen team and the coin balance, which PlayerPrefs stores under Coins.
 */
using UnityEngine;

public class GameConstants {

	public static string mySelectedTeam;

	public static int getCoins(){
		return PlayerPrefs.GetInt("Coins");
	}

	public static void updateCoins(int coins){
		PlayerPrefs.SetInt("Coins",coins);
	}
}
