public class Constants {

	public static bool starttime;		// the level's timer runs
	public static bool tiltcontrol;		// tilt chosen over the steer buttons
}
