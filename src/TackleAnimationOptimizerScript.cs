using UnityEngine;

public class TackleAnimationOptimizerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Requires a parent that carries Player_Script; the lookup repeats every frame.
		if(transform.parent.gameObject.GetComponent<Player_Script>().state == Player_Script.Player_State.TACKLE){

		}
	}
}
