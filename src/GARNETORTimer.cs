using UnityEngine;

/// <summary>
/// The frame time that goes on while Time.timeScale is 0. READY and resultChecker read it to count real
/// time while the game is frozen.
/// </summary>
public class GARNETORTimer
{
    public static readonly GARNETORTimer Instance = new GARNETORTimer();

    public float deltaTime
    {
        get { return Time.unscaledDeltaTime; }
    }
}
