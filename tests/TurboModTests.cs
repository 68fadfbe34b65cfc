using System;
using System.IO;
using MSCLoader;
using ModApi.Attachable;
using TurboForSatsuma;
using UnityEngine;
using Xunit;

namespace TurboForSatsuma.Tests
{
    /// <summary>
    /// Loads and saves the mod in the car's scene, as the example does.
    /// </summary>
    public class TurboModTests
    {
        private readonly string saveFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

        private TurboMod load()
        {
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

            mod = load();
            Assert.True(mod.pipe.installed);
            Assert.False(mod.belt.installed);
            Assert.Equal(new Vector3(1f, 2f, 3f), mod.belt.rigidPart.transform.position);
            Assert.True(mod.safeinfo.Buypipe);
            Assert.Equal(40, mod.safeinfo.Beltwear);
        }
    }
}
