// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Components.PersonalJackpots.PersonalJackpotPopupAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Components.PersonalJackpots
{
    public partial class PersonalJackpotPopupAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public bool ShouldJackpotsBeOrderedDescending { get; set; }
        public virtual bool IsJackpotWon { get; set; }
        public virtual dynamic ShowJackpotPopupAnimation(global::Monosyne.Actions.Interval.AbstractIntervalAction arg0) => default;
    }
}
