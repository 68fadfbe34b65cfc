/*
 * Declares this pipe as a Part that starts uninstalled at its own fixed position with zero
 * rotation.
 */
using MSCLoader;
using ModApi.Attachable;
using UnityEngine;

namespace TurboForSatsuma
{
    public class Pipe_rac_carb : Part
    {
        public override PartSaveInfo defaultPartSaveInfo => new PartSaveInfo()
        {
            installed = false,
            position = new Vector3(1549.648f, 4.7f, 736.2641f),
            rotation = Quaternion.Euler(0f, 0f, 0f)
        };


        public override GameObject rigidPart { get; set; }
        public override GameObject activePart { get; set; }
        /// <summary>
        /// Delegates to the base getSaveInfo each time it is read, so the returned info is whatever
        /// the base reports at that moment.
        /// </summary>
        internal PartSaveInfo getPartSaveInfo => getSaveInfo();

        public Pipe_rac_carb(PartSaveInfo inPartSaveInfo, Trigger inPartTrigger, Vector3 inPartPosition,
            Quaternion inPartRotation, GameObject part, GameObject parent) : base(inPartSaveInfo, part, parent,
            inPartTrigger, inPartPosition, inPartRotation)
        {
        }
    }
}
