// Stand-in: machine 435's own component set is not in the tree; the plain default set.
using BRITEVEX.Machines.Slots;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Info;
using BRITEVEX.Machines.Slots.Info.FeatureManager;

namespace BRITEVEX.Machines.Games.Game435
{
    public class SlotComponents435 : MultiDefaultSlotWithFeatureManagerComponents
    {
        public SlotComponents435(ComponentFactory controllerContext, SlotContext slotContext = null) : base(controllerContext, slotContext)
        {
        }

        protected override void Register()
        {
            base.Register();
            // The free-spins background sound with states, which 467 replaces with its own.
            Append(typeof(global::BRITEVEX.Machines.Slots.Components.Sounds.OnlyFreeSpinsBackgroundSoundWithStatesComponent));
            RegisterMerits();
            RegisterBottomPanel();
        }

        protected override void Configure()
        {
            base.Configure();
            ConfigureMerits();
        }

        // The merit and bottom-panel steps the machines built on 435 override (467); the plain set has none of its own.
        protected virtual void RegisterMerits()
        {
        }

        protected virtual void RegisterBottomPanel()
        {
        }

        protected virtual void ConfigureMerits()
        {
        }

        // The machine's total-bet segmentation id; 435's own set, which read it, is not in the tree.
        protected virtual string GetSegmentationId()
        {
            return null;
        }
    }
}
