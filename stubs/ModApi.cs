// Stand-in for the attachable-part API: parts that lie loose or are fitted, and their save state.
using UnityEngine;

namespace ModApi.Attachable
{
    /// <summary>
    /// A part's save state: whether it is fitted, and where its loose part lies.
    /// </summary>
    public class PartSaveInfo
    {
        public bool installed { get; set; }
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
    }

    /// <summary>
    /// The spot on a parent where a part is fitted.
    /// </summary>
    public class Trigger
    {
        public Trigger(string name, GameObject parent, Vector3 position, Quaternion rotation, Vector3 scale,
            bool visible)
        {
            GameObject trigger = new GameObject(name);
            trigger.transform.parent = parent.transform;
            trigger.transform.position = position;
            trigger.transform.rotation = rotation;
        }
    }

    /// <summary>
    /// A part made from a model: a loose part in the world, and a fitted part on its parent that is
    /// shown once the part is fitted.
    /// </summary>
    public abstract class Part
    {
        protected Part(PartSaveInfo inPartSaveInfo, GameObject part, GameObject parent, Trigger inPartTrigger,
            Vector3 inPartPosition, Quaternion inPartRotation)
        {
            PartSaveInfo saveInfo = inPartSaveInfo ?? defaultPartSaveInfo;
            rigidPart = part;
            rigidPart.transform.position = saveInfo.position;
            rigidPart.transform.rotation = saveInfo.rotation;
            activePart = new GameObject(part.name);
            activePart.transform.parent = parent.transform;
            activePart.transform.position = inPartPosition;
            activePart.transform.rotation = inPartRotation;
            activePart.SetActive(false);
            if (saveInfo.installed)
            {
                assemble();
            }
        }

        public abstract PartSaveInfo defaultPartSaveInfo { get; }
        public abstract GameObject rigidPart { get; set; }
        public abstract GameObject activePart { get; set; }
        public bool installed { get; private set; }

        /// <summary>
        /// Fits the part, as the player does: the loose part is hidden and the fitted one shown.
        /// </summary>
        public void assemble()
        {
            installed = true;
            rigidPart.SetActive(false);
            activePart.SetActive(true);
        }

        protected PartSaveInfo getSaveInfo() => new PartSaveInfo()
        {
            installed = installed,
            position = rigidPart.transform.position,
            rotation = rigidPart.transform.rotation
        };
    }
}
