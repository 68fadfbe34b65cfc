// Stand-in for PlayMaker's global variables: float variables found by name.
using System.Collections.Generic;

namespace HutongGames.PlayMaker
{
    /// <summary>
    /// A named float variable.
    /// </summary>
    public class FsmFloat
    {
        public string Name { get; set; }
        public float Value { get; set; }
    }

    /// <summary>
    /// A set of variables; GlobalVariables holds the game's global ones.
    /// </summary>
    public class FsmVariables
    {
        public static FsmVariables GlobalVariables { get; set; } = new FsmVariables();
        public List<FsmFloat> FloatVariables { get; } = new List<FsmFloat>();

        public FsmFloat FindFsmFloat(string name) => FloatVariables.Find(f => f.Name == name);
    }
}
