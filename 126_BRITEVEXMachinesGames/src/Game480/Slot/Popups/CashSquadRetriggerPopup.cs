/*
 * Retrigger free-spins popup that also drives an optional wild_count node.
 */
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game480.Slot.Popups
{
    internal class CashSquadRetriggerPopup : RetriggerFreeSpinsPopup
    {
        private readonly ControlNode _wildCount;
        public CashSquadRetriggerPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
            _wildCount = node.BfSearch<ControlNode>("wild_count");
        }

        /// <summary>
        /// Switches wild_count to "win" plus the mode id, such as win3 for mode 3, and does nothing
        /// if the node is absent; it returns the base type so further calls can be chained.
        /// </summary>
        public RetriggerFreeSpinsPopup WithAdditionalInfo(int freeSpinsModeId)
        {
            _wildCount?.ToState($"win{freeSpinsModeId}");
            return this;
        }
    }
}
