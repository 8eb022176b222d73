// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication.JackpotIndicationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.Features.JackpotIndication
{
    public partial class JackpotIndicationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        protected int[] JackpotIds;
        public void SetJackpotIds(int[] jackpotIds) => JackpotIds = jackpotIds;
        protected string IndicatorsNamePattern;
        public void SetIndicatorsNamePattern(string indicatorsNamePattern) => IndicatorsNamePattern = indicatorsNamePattern;
        protected bool ShouldHideOnFreeSpins;
        public void SetShouldHideOnFreeSpins(bool shouldHideOnFreeSpins) => ShouldHideOnFreeSpins = shouldHideOnFreeSpins;
    }
}
