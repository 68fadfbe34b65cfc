// Stand-in for MSCLoader, the mod loader: the Mod base class and SaveLoad's JSON save files.
using System.IO;
using System.Text.Json;

namespace MSCLoader
{
    /// <summary>
    /// The base class of a mod that the loader loads.
    /// </summary>
    public abstract class Mod
    {
        public abstract string ID { get; }
        public abstract string Name { get; }
        public abstract string Author { get; }
        public abstract string Version { get; }

        public virtual void OnLoad()
        {
        }

        public virtual void OnSave()
        {
        }

        public virtual void Update()
        {
        }
    }

    /// <summary>
    /// Writes and reads a mod's save files as JSON, in a folder per mod ID under SaveFolder.
    /// </summary>
    public static class SaveLoad
    {
        public static string SaveFolder { get; set; }

        public static void SerializeSaveFile<T>(Mod mod, T value, string fileName)
        {
            Directory.CreateDirectory(Path.Combine(SaveFolder, mod.ID));
            File.WriteAllText(Path.Combine(SaveFolder, mod.ID, fileName), JsonSerializer.Serialize(value));
        }

        public static T DeserializeSaveFile<T>(Mod mod, string fileName) where T : class
        {
            string path = Path.Combine(SaveFolder, mod.ID, fileName);
            return File.Exists(path) ? JsonSerializer.Deserialize<T>(File.ReadAllText(path)) : null;
        }
    }
}
