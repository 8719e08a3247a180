/// <summary>
/// Flags shared by the gameplay scripts. As statics they outlive a scene reload.
/// </summary>
public class Constants
{
	public static bool starttime;
	public static bool tiltcontrol;
}
