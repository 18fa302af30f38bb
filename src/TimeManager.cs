using UnityEngine;

/// <summary>
/// The game's time scale: 0 pauses gameplay time, 1 resumes it.
/// </summary>
public class TimeManager
{
    public static float scale
    {
        get { return Time.timeScale; }
        set { Time.timeScale = value; }
    }
}
