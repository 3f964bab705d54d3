using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
	private static TorunametManagerScript mInstance;

	private ArrayList arrayOfTeams;
	public int tournamentProgressStatus = 1;
	public TorunametManagerScript() {
	}

	public static int depthOfTournament = 3;

	public static TorunametManagerScript instance {
		get {
			if (mInstance == null) {
				Debug.Log("Instance is null");
				//Will return null if not found, make sure that this component is added in a Game Object which is present in first scene.
			}
			
			return mInstance;
		}
	}

	public void Awake() {

		// Outside tournament mode, nothing becomes the singleton, so instance stays null.
		if(!ControllerScript.isTorunament){
			
			Destroy(gameObject);
			return;
		}

		if (mInstance == null) {
			//This is the first instance so make it the singleton and don't destroy it between scene loads.
			mInstance = this;
			arrayOfTeams = new ArrayList();

			Debug.Log("DontDestroyOnLoad");
			// The first instance persists across scene loads; later copies destroy themselves.
			DontDestroyOnLoad(gameObject);

			selectRandomTeamsForTournament();
		} else {
			//Destroy other instances that are created to keep it singleton.
			Debug.Log("DESTROY");
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void selectRandomTeamsForTournament(){

		string[] teams = ControllerScript.getArrayOfTeams();

		// The integer upper bound is exclusive, so the index is 0–3 and only the first four teams
		// can be chosen.
		int randomNumber = Random.Range(0,4);

		string team = teams[randomNumber];

		if(!arrayOfTeams.Contains(team) && !team.Equals(GameConstants.mySelectedTeam)){
			arrayOfTeams.Add(team);
			ControllerScript.team2 = team;
			Debug.Log(GameConstants.mySelectedTeam+" VS "+ControllerScript.team2);
		}
		else{
			// Retries by recursion. At least one of the first four teams must be neither the
			// player's team nor already chosen, or this never returns.
			selectRandomTeamsForTournament();
		}
	}
}
