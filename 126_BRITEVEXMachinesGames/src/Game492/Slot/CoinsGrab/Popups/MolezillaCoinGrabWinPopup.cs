/*
 * A win popup that adds a respin counter text to the base floating text popup.
 */
using BRITEVEX.Machines.Slots.Games.Common.ShowPopupComponent.Common;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using Monosyne.Scene.Common.Texts;

namespace BRITEVEX.Machines.Games.Game492.Slot.CoinsGrab.Popups
{
    public class MolezillaCoinGrabWinPopup : SimpleFloatingWithTextPopup
    {
        private AbstractNode _respinCounter;
        
        public MolezillaCoinGrabWinPopup(ContainerNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            // The "txt_spins" node is found once, by breadth-first search of the popup's scene
            // object.
            _respinCounter = _sceneObject.BfSearch<AbstractNode>("txt_spins");
        }

        /// <summary>
        /// Returns the popup itself so that this call can be chained with other setup calls.
        /// </summary>
        public MolezillaCoinGrabWinPopup WithRespinCounter(int totalRespins)
        {
            _respinCounter.ChangeText(totalRespins.ToString());
            
            return this;
        }
    }
}
