// Written from the program's callers: BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup.PearlIslandEndFreespinsPopup is used here but not held by this program.
// Game 352's end-of-free-spins popup: the partitioned end-of-free-spins popup (its win scene by default), handed the
// slot's event dispatcher.
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.SlotEventDispatcher;
using ContentSystem.Scenes;
using Monosyne.Content;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup
{
    [MachinesSceneResource("slot/popups/freespins/win/scene.object", SceneVersion.Default)]
    public class PearlIslandEndFreespinsPopup : PartitionedEndFreespinsPopup
    {
        public PearlIslandEndFreespinsPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) : base(rootSceneObject, contentManager)
        {
        }

        /// <summary>The slot's event dispatcher the popup was handed.</summary>
        public ISlotEventDispatcher EventDispatcher { get; private set; }

        public PearlIslandEndFreespinsPopup WithEventDispatcher(ISlotEventDispatcher eventDispatcher)
        {
            EventDispatcher = eventDispatcher;
            return this;
        }
    }
}
