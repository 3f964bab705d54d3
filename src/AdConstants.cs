/// <summary>
/// Holds the state whose name AdManager passes as the ad placement.
/// </summary>
public class AdConstants {

	public enum States {OnMainMenu}

	public static States currentState;
}
