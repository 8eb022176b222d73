// The machines' start-of-free-spins popup (BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups.StartFreeSpinsPopup),
// written from its callers: the free spins popup over the start scene the builders name; the back button (a tap on the
// popup) hides it, which the machines whose popup must not close that way override.
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    using Monosyne.Content;
    using Monosyne.Scene.V3;
    using BRITEVEX.CommonViews.Contracts;
    using BRITEVEX.Machines.UI;

    [MachinesSceneResource]
    public class StartFreeSpinsPopup : FreeSpinsPopupBase
    {
        public StartFreeSpinsPopup(ControlNode node, IHierarchicContentManager contentManager) : base(node, contentManager)
        {
        }

        protected override void OnBackButton()
        {
            HidePopup(SharingPopupResult.NoShare);
        }
    }
}
