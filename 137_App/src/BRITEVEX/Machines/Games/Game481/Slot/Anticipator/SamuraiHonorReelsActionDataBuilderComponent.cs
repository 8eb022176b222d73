// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game481.Slot.Anticipator.SamuraiHonorReelsActionDataBuilderComponent is used here but not held by this program.
// Machine 481 puts it in the multi-engine reel action data builder's place, so it is of that kind.

namespace BRITEVEX.Machines.Games.Game481.Slot.Anticipator
{
    public partial class SamuraiHonorReelsActionDataBuilderComponent : global::BRITEVEX.Machines.Slots.Components.MultiEngine.MultiEngineReelsActionDataBuilderComponent
    {
        protected bool RegularSpinConfigForAutoSpin { get; private set; } = true;
        public void SetRegularSpinConfigForAutoSpin(bool regularSpinConfigForAutoSpin) => RegularSpinConfigForAutoSpin = regularSpinConfigForAutoSpin;
    }
}
