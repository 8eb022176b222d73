// Stand-in: machine 015's own component set is not in the tree; the plain default set, with the bottom panel most
// machines of the set use (the default set's bottom panel is abstract: every machine names its own), and without the
// level-up popup: it needs the mega bonus settings (IMegaBonusService), whose unit (125/MegaBonus) is not in the build.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game015
{
    public class SlotComponents15 : DefaultSlotComponents
    {
        public SlotComponents15(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
            Remove(typeof(BRITEVEX.Machines.LevelUp.LevelUpPopupComponent));
        }
    }
}
