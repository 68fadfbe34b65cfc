/*
 * Builds the kit's eight parts from their save files, puts a Boost component on the car and writes
 * everything back. OnLoad must run first: it reads Safeinfo.json and one JSON file per part, finds
 * the objects the parts fit onto and adds Boost. Update then sets whether Boost runs from the
 * switch and the fitted parts, and OnSave writes the same files that OnLoad reads.
 */
using MSCLoader;
using ModApi.Attachable;
using UnityEngine;

namespace TurboForSatsuma
{
    /// <summary>
    /// The mod that MSCLoader loads: it creates the kit's eight parts, saves them with Safeinfo
    /// and hands Boost to the car.
    /// </summary>
    public class TurboMod : Mod
    {
        /// <summary>
        /// SaveLoad uses the ID as the folder name for every save file, so a new ID would start the
        /// mod with no saves.
        /// </summary>
        public override string ID => "TurboForSatsuma";
        public override string Name => "Turbo For Satsuma";
        public override string Author => "TurboForSatsuma";
        public override string Version => "1.0";

        public Safeinfo safeinfo;
        public Turbine turbine;
        public Belt belt;
        public Pulley pulley;
        public Pipe pipe;
        public Pipe_rac_carb pipe_rac_carb;
        public Pipe_2_carb pipe_2_carb;
        public Turbinegauge turbinegauge;
        public Switchbutton switchbutton;
        private Boost boost;

        /// <summary>
        /// A new array is built on each call, in a different order from the one OnLoad builds the
        /// parts in; before OnLoad every entry is null.
        /// </summary>
        public Part[] parts => new Part[]
        {
            turbine, belt, pulley, pipe, pipe_rac_carb, pipe_2_carb, turbinegauge, switchbutton
        };

        public override void OnLoad()
        {
            // With no Safeinfo.json the load returns null, so a first run starts with Beltwear 100
            // and boost switched on.
            safeinfo = SaveLoad.DeserializeSaveFile<Safeinfo>(this, "Safeinfo.json") ??
                new Safeinfo() { Beltwear = 100, BoostOn = true };
            // Find only matches active objects, so these are null unless the car's scene is loaded
            // and these objects are shown.
            GameObject block = GameObject.Find("block(Clone)");
            GameObject crankshaftPulley = GameObject.Find("crankshaft_pulley_mesh");
            GameObject cylinderHead = GameObject.Find("cylinder head(Clone)");
            GameObject dashboard = GameObject.Find("dashboard(Clone)");
            // Turbine must be built before Belt and Pipe, because both take turbine.activePart as
            // their parent.
            turbine = new Turbine(saved("Turbine"), trigger("Turbine", block), offset, noRotation,
                new GameObject("Turbine"), block);
            pulley = new Pulley(saved("Pulley"), trigger("Pulley", crankshaftPulley), offset, noRotation,
                new GameObject("Pulley"), crankshaftPulley);
            belt = new Belt(saved("Belt"), trigger("Belt", turbine.activePart), offset, noRotation,
                new GameObject("Belt"), turbine.activePart);
            pipe = new Pipe(saved("Pipe"), trigger("Pipe", turbine.activePart), offset, noRotation,
                new GameObject("Pipe"), turbine.activePart);
            pipe_rac_carb = new Pipe_rac_carb(saved("Pipe_rac_carb"), trigger("Pipe_rac_carb", cylinderHead),
                offset, noRotation, new GameObject("Pipe_rac_carb"), cylinderHead);
            pipe_2_carb = new Pipe_2_carb(saved("Pipe_2_carb"), trigger("Pipe_2_carb", cylinderHead), offset,
                noRotation, new GameObject("Pipe_2_carb"), cylinderHead);
            turbinegauge = new Turbinegauge(saved("Turbinegauge"), trigger("Turbinegauge", dashboard), offset,
                noRotation, new GameObject("Turbinegauge"), dashboard);
            switchbutton = new Switchbutton(saved("Switchbutton"), trigger("Switchbutton", dashboard), offset,
                noRotation, new GameObject("Switchbutton"), dashboard);
            // A new component starts enabled, so Update has to run before each frame for the
            // switch and fitted parts to count.
            boost = GameObject.Find("SATSUMA(557kg, 248)").AddComponent<Boost>();
        }

        /// <summary>
        /// Boost runs only while it is switched on and the kit that makes boost is fitted.
        /// </summary>
        public override void Update()
        {
            // For example, with the switch on and Turbine, Pulley, Belt, Pipe and Pipe_2_carb
            // fitted, Boost runs; take the Belt away and it stops. Either carb pipe is enough.
            boost.enabled = safeinfo.BoostOn && turbine.installed && pulley.installed && belt.installed &&
                pipe.installed && (pipe_rac_carb.installed || pipe_2_carb.installed);
        }

        public override void OnSave()
        {
            // Each file name must match the name that saved() reads in OnLoad, or that part loads
            // as if it had never been saved.
            SaveLoad.SerializeSaveFile(this, turbine.getPartSaveInfo, "Turbine.json");
            SaveLoad.SerializeSaveFile(this, pulley.getPartSaveInfo, "Pulley.json");
            SaveLoad.SerializeSaveFile(this, belt.getPartSaveInfo, "Belt.json");
            SaveLoad.SerializeSaveFile(this, pipe.getPartSaveInfo, "Pipe.json");
            SaveLoad.SerializeSaveFile(this, pipe_rac_carb.getPartSaveInfo, "Pipe_rac_carb.json");
            SaveLoad.SerializeSaveFile(this, pipe_2_carb.getPartSaveInfo, "Pipe_2_carb.json");
            SaveLoad.SerializeSaveFile(this, turbinegauge.getPartSaveInfo, "Turbinegauge.json");
            SaveLoad.SerializeSaveFile(this, switchbutton.getPartSaveInfo, "Switchbutton.json");
            SaveLoad.SerializeSaveFile(this, safeinfo, "Safeinfo.json");
        }

        // The kit's art is not in the repository, so the parts fit with no offset.
        private static readonly Vector3 offset = new Vector3(0f, 0f, 0f);
        /// <summary>
        /// With all angles zero, Euler gives the identity rotation (0, 0, 0, 1).
        /// </summary>
        private static readonly Quaternion noRotation = Quaternion.Euler(0f, 0f, 0f);

        /// <summary>
        /// Returns null when the file does not exist, and the part then starts from its default
        /// save state.
        /// </summary>
        private PartSaveInfo saved(string name) => SaveLoad.DeserializeSaveFile<PartSaveInfo>(this, name + ".json");

        private static Trigger trigger(string name, GameObject parent) =>
            new Trigger(name + "Trigger", parent, offset, noRotation, new Vector3(1f, 1f, 1f), false);
    }
}
