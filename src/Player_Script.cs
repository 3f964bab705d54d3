/*
 * A player component whose state has one value, TACKLE.
 */
using UnityEngine;

public class Player_Script : MonoBehaviour {

	public enum Player_State {TACKLE}

	public Player_State state;
}
