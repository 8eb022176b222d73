// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorReelsActionDataBuilderComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected bool RegularSpinConfigForAutoSpin { get; private set; } = true;
        public void SetRegularSpinConfigForAutoSpin(bool regularSpinConfigForAutoSpin) => RegularSpinConfigForAutoSpin = regularSpinConfigForAutoSpin;
    }
}
