/*
 * Start-free-spins popup that adds two icon nodes and a free-spin count text, looked up by id in
 * the scene named by the attribute.
 */
using System;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.UI;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Slots.Games.Game355.Slot.FreeSpins.UIControls
{
    [MachinesSceneResource("slot/popups/freespins/start/scene.object", ContentSystem.Scenes.SceneVersion.V1)]
    public class LegendOfElementsStartFreeSpinPopup : PartitionedStartFreespinsPopup
    {
        private ControlNode _gods;
        private ControlNode _pets;
        
        private AbstractNode _fsCountText;

        public LegendOfElementsStartFreeSpinPopup(ContainerNode rootSceneObject, IHierarchicContentManager contentManager) 
            : base(rootSceneObject, contentManager)
        {
            // ChangeStateIcons uses these nodes without null checks, so the scene must contain all
            // three ids.
            _gods = _sceneObject.FindById<ControlNode>("gods_icon");
            _pets = _sceneObject.FindById<ControlNode>("animals_icon");
            _fsCountText = _sceneObject.FindById<AbstractNode>("txt_freeSpins");
        }

        public virtual LegendOfElementsStartFreeSpinPopup ChangeStateIcons(Tuple<int, int, int> stateIndexes)
        {
            // Item1 drives the animals icon and Item2 the gods icon through events named icon_
            // plus the index. For example, (4, 7, 10) posts icon_4 and icon_7 and shows 10.
            _pets.PostStateMachineEvent($"icon_{stateIndexes.Item1}");
            _gods.PostStateMachineEvent($"icon_{stateIndexes.Item2}");
            _fsCountText.ChangeText(stateIndexes.Item3);

            // Returns itself so calls can be chained.
            return this;
        }
    }
}
