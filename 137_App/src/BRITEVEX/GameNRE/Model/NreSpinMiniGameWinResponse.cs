// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSpinMiniGameWinResponse is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSpinMiniGameWinResponse : global::BRITEVEX.GameNRE.Model.IGameResponse
    {
        /// <summary>
        /// No initializer, unlike the spin and start-game responses' GameResponseDto, so it is null
        /// until deserialization or a caller sets it.
        /// </summary>
        public virtual global::BRITEVEX.GameNRE.Model.GameResponseDto GameResponseDto { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreFeatureState[] FeatureStates { get; set; }
        public virtual bool bonusGameWon { get; set; }
        public virtual double bonusWinSum { get; set; }
        public virtual int choose { get; set; }
        /// <summary>
        /// Each element is a scatter feature: its free spins, multipliers, bonus flag and prizes,
        /// each prize a value with a win type id.
        /// </summary>
        public virtual global::BRITEVEX.GameNRE.Model.NreScatterFeature[] fatures { get; set; }
        public virtual int freeSpinModeId { get; set; }
        public virtual double initialFreeSpinsAmount { get; set; }
        /// <summary>
        /// Dynamic, like userStatus and winType: member access binds at run time, so a wrong member
        /// name fails only when that line runs.
        /// </summary>
        public virtual dynamic miniGameResult { get; set; }
        public virtual double[] possibleWins { get; set; }
        public virtual double progressiveMultiplier { get; set; }
        public virtual double progressivePrizePool { get; set; }
        public virtual int totalFreeSpinCount { get; set; }
        public virtual dynamic userStatus { get; set; }
        public virtual int winFreeSpinsCount { get; set; }
        public virtual int winFreeSpinsMultiplier { get; set; }
        public virtual dynamic winType { get; set; }
        public virtual string[] winTypes { get; set; }
    }
}
