// Stand-in: machine 404's own component set is not in the tree; the plain default set, with the bottom panel most machines
// use (the default set's bottom panel is abstract: every machine names its own), as 015.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game404.Slot
{
    public class SlotComponents404 : DefaultSlotComponents
    {
        public SlotComponents404(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Configure()
        {
            Replace(typeof(DefaultBottomPanelComponent), typeof(FaceliftBottomPanelComponentOld));
        }
    }
}
