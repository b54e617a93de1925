using UnityEngine;

public class Utils
{
    /// <summary>
    /// A width at the 960x640 design size, at the current screen size.
    /// </summary>
    public static float getX(float x)
    {
        return x * Screen.width / 960f;
    }

    /// <summary>
    /// A height at the 960x640 design size, at the current screen size.
    /// </summary>
    public static float getY(float y)
    {
        return y * Screen.height / 640f;
    }
}
