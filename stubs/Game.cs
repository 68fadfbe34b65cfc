// Stand-in for the game: the car's Drivetrain component and one call that loads the car's scene.
using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// The car's drivetrain: engine speed, rev limiter time and the multiplier on engine power.
/// </summary>
public class Drivetrain : MonoBehaviour
{
    public float rpm;
    public float revLimiterTime = 0.2f;
    public float powerMultiplier = 1f;
}

/// <summary>
/// The game's part.
/// </summary>
public static class Game
{
    /// <summary>
    /// Replaces the scene with the car's: the car carrying its Drivetrain, which this returns, the
    /// objects the kit fits on, and the global EnginePowerMultiplier at 1.
    /// </summary>
    public static Drivetrain LoadScene()
    {
        Engine.NewScene();
        foreach (string name in new[] { "block(Clone)", "cylinder head(Clone)", "crankshaft_pulley_mesh", "dashboard(Clone)" })
        {
            new GameObject(name);
        }
        FsmVariables.GlobalVariables = new FsmVariables();
        FsmVariables.GlobalVariables.FloatVariables.Add(new FsmFloat() { Name = "EnginePowerMultiplier", Value = 1f });
        return new GameObject("SATSUMA(557kg, 248)").AddComponent<Drivetrain>();
    }
}
