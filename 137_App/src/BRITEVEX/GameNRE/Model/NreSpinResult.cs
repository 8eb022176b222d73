// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.NreSpinResult is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class NreSpinResult
    {
        public virtual int accumulatedFreeSpinAmount { get; set; }
        public virtual bool bonus { get; set; }
        public virtual int bonusChoosenRoom { get; set; }
        public virtual string clientGuid { get; set; }
        public virtual bool collapsing { get; set; }
        public virtual double collapsingWinAmount { get; set; }
        public virtual global::System.Collections.Generic.List<global::System.Collections.Generic.List<int>> extraIconsStatus { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreFeatureState[] featureStates { get; set; }
        /// <summary>
        /// When a trigger is read from JSON, an ExternalGame or BonusGame trigger's JObject values
        /// become NreExternalGameInfo; other values and other win types stay as read.
        /// </summary>
        public virtual global::BRITEVEX.GameNRE.Model.NreFeaturesTrigger[] features { get; set; }
        public virtual int freeSpinModeId { get; set; }
        public virtual int freeSpins { get; set; }
        public virtual double freeSpinsAmount { get; set; }
        public virtual int freeSpinsDuringGiftFreeSpinsCount { get; set; }
        public virtual double freeSpinsDuringGiftFreeSpinsWin { get; set; }
        public virtual int freeSpinsMultiplier { get; set; }
        public virtual int[] gameFieldsIds { get; set; }
        public virtual int giftFreeSpins { get; set; }
        public virtual double giftFreeSpinsWin { get; set; }
        public virtual int increasingFreeSpinMultiplier { get; set; }
        public virtual double initialFsWinAmount { get; set; }
        public virtual double initialReSpinWinAmount { get; set; }
        public virtual int linesCount { get; set; }
        public virtual int minigameId { get; set; }
        public virtual double minigamePoolSize { get; set; }
        public virtual bool nextSpinWillBeGift { get; set; }
        public virtual string payingScatterType { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreCollapsedIcon[] previousCollapsedIcons { get; set; }
        public virtual int previousTotalGiftSpins { get; set; }
        /// <summary>
        /// ProgressiveModel counts a progressive as filled when progressiveSize is above zero and
        /// currentProgress reaches it: size 10 with progress 10 is filled, and size 0 never is.
        /// </summary>
        public virtual global::BRITEVEX.GameNRE.Model.NreProgressiveState[] progressiveStates { get; set; }
        public virtual double randomEventMultiplier { get; set; }
        public virtual bool randomFreeSpins { get; set; }
        public virtual bool randomWilds { get; set; }
        public virtual int reSpinCount { get; set; }
        /// <summary>
        /// The elements are untyped, so with Newtonsoft.Json a JSON whole number arrives as a long
        /// rather than an int, the case ProgressiveModel allows for in trigger values.
        /// </summary>
        public virtual object[] restoredIconsIndexes { get; set; }
        public virtual bool scatter { get; set; }
        public virtual string scatterType { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreSuperStacks[] superStacks { get; set; }
        public virtual int surpriseType { get; set; }
        /// <summary>
        /// When no GameResponseDto was set, NreStartGameResponse builds one whose total bet is its
        /// last spin result's totalBet, or 0 when there is no last spin result.
        /// </summary>
        public virtual double totalBet { get; set; }
        public virtual int totalFreeSpinSessions { get; set; }
        public virtual int totalFreeSpins { get; set; }
        /// <summary>
        /// Jagged array: each inner array may have its own length.
        /// </summary>
        public virtual int[][] viewReels { get; set; }
        public virtual double winAmount { get; set; }
        public virtual global::BRITEVEX.GameNRE.Model.NreWinLine[] winLines { get; set; }
    }
}
