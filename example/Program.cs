// Plays the game's and the player's part: loads the car's scene and the mod, fits the parts named,
// runs a few frames, prints where each part is and the engine's power multipliers, then saves.
using System;
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using ModApi.Attachable;
using TurboForSatsuma;
using UnityEngine;

if (args.Length < 2 || !float.TryParse(args[1], out float rpm))
{
    Console.Error.WriteLine("usage: dotnet run --project example -- SAVEFOLDER RPM [PART...]");
    return 1;
}
Drivetrain drivetrain = Game.LoadScene();
drivetrain.rpm = rpm;
SaveLoad.SaveFolder = args[0];
TurboMod mod = new TurboMod();
mod.OnLoad();
foreach (string name in args.Skip(2))
{
    Part part = mod.parts.FirstOrDefault(p => p.GetType().Name == name);
    if (part == null)
    {
        Console.WriteLine($"{name} is no part of the kit: skipped");
    }
    else
    {
        part.assemble();
    }
}
for (int frame = 0; frame < 3; frame++)
{
    mod.Update();
    Engine.RunFrame();
}
foreach (Part part in mod.parts)
{
    Console.WriteLine($"{part.GetType().Name} {(part.installed ? "fitted" : "loose at " + part.rigidPart.transform.position)}");
}
Console.WriteLine($"EnginePowerMultiplier {FsmVariables.GlobalVariables.FindFsmFloat("EnginePowerMultiplier").Value}" +
    $" powerMultiplier {drivetrain.powerMultiplier}");
mod.OnSave();
return 0;
