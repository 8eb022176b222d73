// Stand-in written from the program's callers: BRITEVEX.Machines.Games.Game452.Slot.BingorillaJackpotIndicationAnimationComponent is used here but not held by this program.

namespace BRITEVEX.Machines.Games.Game452.Slot
{
    public partial class BingorillaJackpotIndicationAnimationComponent : global::BRITEVEX.Machines.Slots.Components.SlotComponentBase
    {
        public string ShowWinPopupEventId { get; set; }
        /// <summary>
        /// Subclasses can read these three values, but only the Set methods below write them. They
        /// start as null, null and false until their setters run.
        /// </summary>
        protected string IndicatorsNamePattern { get; private set; }
        protected int[] JackpotIds { get; private set; }
        protected bool ShouldHideOnFreeSpins { get; private set; }
        public void SetIndicatorsNamePattern(string indicatorsNamePattern) => IndicatorsNamePattern = indicatorsNamePattern;
        /// <summary>
        /// Stores the caller's array itself, not a copy, so later writes by the caller to that
        /// array change what this component reads. Null is accepted as is.
        /// </summary>
        public void SetJackpotIds(int[] jackpotIds) => JackpotIds = jackpotIds;
        public void SetShouldHideOnFreeSpins(bool shouldHideOnFreeSpins) => ShouldHideOnFreeSpins = shouldHideOnFreeSpins;
    }
}
