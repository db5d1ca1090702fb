/// <summary>
/// What the scenes share: the bus chosen, the mission picked, sound, the ad flag and the gear.
/// </summary>
public static class GlobalData {

	public static int BusSelect = 1;
	public static int LevelNo;
	public static bool isSound = true;
	public static bool LateAD;
	public static bool isForward = true;
}
