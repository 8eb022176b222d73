// Stand-in written from the program's callers: BRITEVEX.SlotoCards.API.CommonEvents.WosActivationState is used here but not held by this program.

namespace BRITEVEX.SlotoCards.API.CommonEvents
{
    public partial class WosActivationState
    {
        public WosActivationState() { }
        public virtual bool IsFeatureAvailable { get; set; }
        public virtual dynamic TimeToCraft { get; set; }
        public WosActivationState(bool isFeatureAvailable, bool isSpinAvailable, double cooldown) { }
    }
}
