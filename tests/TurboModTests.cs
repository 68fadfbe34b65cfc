using System;
using System.IO;
using System.Linq;
using HutongGames.PlayMaker;
using MSCLoader;
using ModApi.Attachable;
using UnityEngine;
using Xunit;

namespace TurboForSatsuma.Tests
{
    /// <summary>
    /// Loads and saves the mod in the car's scene, as the example does.
    /// </summary>
    public class TurboModTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own empty folder and no
        /// save file carries over between tests.
        /// </summary>
        private readonly string saveFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private TurboMod load()
        {
            // The scene must exist before OnLoad, because OnLoad finds its objects by name and
            // adds Boost to the car.
            Game.LoadScene();
            SaveLoad.SaveFolder = saveFolder;
            TurboMod mod = new TurboMod();
            mod.OnLoad();
            return mod;
        }

        [Fact]
        public void FirstLoadPutsEveryPartLooseAtItsDefault()
        {
            TurboMod mod = load();
            foreach (Part part in mod.parts)
            {
                Assert.False(part.installed);
                // With no save files, each part falls back to defaultPartSaveInfo for where its
                // loose part lies.
                Assert.Equal(part.defaultPartSaveInfo.position, part.rigidPart.transform.position);
            }
            Assert.Equal(100, mod.safeinfo.Beltwear);
            Assert.True(mod.safeinfo.BoostOn);
        }

        [Fact]
        public void SavedPartsAndSafeinfoComeBack()
        {
            TurboMod mod = load();
            mod.pipe.assemble();
            mod.belt.rigidPart.transform.position = new Vector3(1f, 2f, 3f);
            mod.safeinfo.Buypipe = true;
            mod.safeinfo.Beltwear = 40;
            mod.OnSave();

            // The second load clears and rebuilds the scene but reads the files just written in
            // the same folder.
            mod = load();
            Assert.True(mod.pipe.installed);
            Assert.False(mod.belt.installed);
            Assert.Equal(new Vector3(1f, 2f, 3f), mod.belt.rigidPart.transform.position);
            Assert.True(mod.safeinfo.Buypipe);
            Assert.Equal(40, mod.safeinfo.Beltwear);
        }

        /// <summary>
        /// Fits the parts named, runs two frames at 3500 rpm as the example does, and gives
        /// EnginePowerMultiplier and the drivetrain's powerMultiplier.
        /// </summary>
        private float[] boost(string fitted, bool boostOn, float revLimiterTime)
        {
            TurboMod mod = load();
            Drivetrain drivetrain = GameObject.Find("SATSUMA(557kg, 248)").GetComponent<Drivetrain>();
            drivetrain.rpm = 3500;
            drivetrain.revLimiterTime = revLimiterTime;
            mod.safeinfo.BoostOn = boostOn;
            foreach (string name in fitted.Split(' '))
            {
                // First throws on a name that is not a part, so a misspelt name fails the test,
                // while the example skips such a name.
                mod.parts.First(p => p.GetType().Name == name).assemble();
            }
            for (int frame = 0; frame < 2; frame++)
            {
                // Update comes before RunFrame so that Boost's enabled state is set before the
                // frame runs it.
                mod.Update();
                Engine.RunFrame();
            }
            return new[] { FsmVariables.GlobalVariables.FindFsmFloat("EnginePowerMultiplier").Value, drivetrain.powerMultiplier };
        }

        [Fact]
        public void FittedKitBoostsThePower()
        {
            Assert.Equal(new[] { 1.25f, 1.25f }, boost("Turbine Pulley Belt Pipe Pipe_rac_carb", true, 0.2f));
        }

        /// <summary>
        /// Leaving out the Belt, leaving out both carb pipes or turning the switch off each keeps
        /// both values at 1. A time of 0.3 gives 1 + 0.25 + 0.25 = 1.5, while at 0.2 two frames
        /// still give 1.25.
        /// </summary>
        [Theory]
        [InlineData("Turbine Pulley Belt Pipe Pipe_2_carb", true, 0.2f, 1.25f)]
        [InlineData("Turbine Pulley Pipe Pipe_rac_carb", true, 0.2f, 1f)]
        [InlineData("Turbine Pulley Belt Pipe", true, 0.2f, 1f)]
        [InlineData("Turbine Pulley Belt Pipe Pipe_rac_carb", false, 0.2f, 1f)]
        [InlineData("Turbine Pulley Belt Pipe Pipe_rac_carb", true, 0.3f, 1.5f)]
        public void BoostNeedsTheKitAndTheSwitchAndAddsWithAnotherRevLimiterTime(string fitted, bool boostOn,
            float revLimiterTime, float expected)
        {
            // With a revLimiterTime other than 0.2, each of the two frames adds 0.25 to the value held.
            Assert.Equal(new[] { expected, expected }, boost(fitted, boostOn, revLimiterTime));
        }
    }
}
