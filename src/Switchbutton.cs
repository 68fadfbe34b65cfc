/*
 * Declares the switch button as a Part that starts uninstalled with zero rotation and adds no
 * behaviour of its own.
 */
using MSCLoader;
using ModApi.Attachable;
using UnityEngine;

namespace TurboForSatsuma
{
    public class Switchbutton : Part
    {
        /// <summary>
        /// These default coordinates are identical to Turbine's, so both parts start at the same
        /// point when uninstalled.
        /// </summary>
        public override PartSaveInfo defaultPartSaveInfo => new PartSaveInfo()
        {
            installed = false,
            position = new Vector3(1550.0829f, 4.7f, 736.39685f),
            rotation = Quaternion.Euler(0f, 0f, 0f)
        };


        public override GameObject rigidPart { get; set; }
        public override GameObject activePart { get; set; }
        internal PartSaveInfo getPartSaveInfo => getSaveInfo();

        public Switchbutton(PartSaveInfo inPartSaveInfo, Trigger inPartTrigger, Vector3 inPartPosition,
            Quaternion inPartRotation, GameObject part, GameObject parent) : base(inPartSaveInfo, part, parent,
            inPartTrigger, inPartPosition, inPartRotation)
        {
        }
    }
}
