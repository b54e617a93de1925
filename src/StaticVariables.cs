/// <summary>
/// Values shared by the scripts; statics survive a level load.
/// </summary>
public class StaticVariables
{
    // Nothing in this code turns sound off, so it starts on.
    public static bool soundsEnabled = true;
    public static bool isHorseAnimatingJumporRearUp;
    public static bool isStandAnimRunning;
    public static int CarrotCount;
    public static bool game_Pause;
}
