/// <summary>
/// Holds shared match settings and a fixed list of four team names.
/// </summary>
public class ControllerScript {

	public static bool isTorunament;
	public static string team2;

	public static string[] getArrayOfTeams(){
		return new string[]{"Brazil","Germany","Spain","Argentina"};
	}
}
