using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Animation>().Play("running");
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame: once "running" is no longer playing, "tackle" is started.
		if(!GetComponent<Animation>().IsPlaying("running")){

			GetComponent<Animation>().Play("tackle");
		}
	}
}
