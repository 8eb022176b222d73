// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.RetriggerFreeSpinsPopup is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public partial class RetriggerFreeSpinsPopup
    {
        public RetriggerFreeSpinsPopup() { }
        public RetriggerFreeSpinsPopup(global::Monosyne.Scene.V3.ControlNode node, global::Monosyne.Content.IHierarchicContentManager contentManager) { }
    }
}
