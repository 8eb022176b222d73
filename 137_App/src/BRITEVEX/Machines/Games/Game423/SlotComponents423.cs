// Stand-in: machine 423's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;

namespace BRITEVEX.Machines.Games.Game423
{
    public class SlotComponents423 : DefaultSlotComponents
    {
        public SlotComponents423(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();
            RegisterFreeSpinsPopups();
        }

        protected override void Configure()
        {
            base.Configure();
            ConfigureFreeSpinsPopups();
        }

        // The free-spin popup steps the machines built on 423 override (457); the plain set has none of its own.
        protected virtual void RegisterFreeSpinsPopups()
        {
        }

        protected virtual void ConfigureFreeSpinsPopups()
        {
        }
    }
}
