// Stand-in written from the program's callers: BRITEVEX.MinigameCore.Dto.DiceBonusModelData is used here but not held by this program.

namespace BRITEVEX.MinigameCore.Dto
{
    public partial class DiceBonusModelData
    {
        /// <summary>
        /// Holds one dice bonus result as settable virtual properties: the dice items, the jackpot
        /// prize pool and whether the jackpot was won, the level type and its win, the roll title
        /// mode, a scale meter's size and positions, and the total win; no member computes or
        /// checks a value.
        /// </summary>
        public virtual global::System.Collections.Generic.IReadOnlyList<global::BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.DiceBonusDiceItem> DiceBonusDiceItems { get; set; }
        public virtual double GrandJackpotPrizePool { get; set; }
        public virtual bool IsJackpotWin { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.LevelType LevelType { get; set; }
        public virtual double LevelWin { get; set; }
        public virtual bool ProgressMoved { get; set; }
        public virtual global::BRITEVEX.Machines.Slots.Bonus.DiceBonus.Dto.DiceBonusRollTitleMode RollTitleMode { get; set; }
        public virtual int ScaleMeterPosition { get; set; }
        /// <summary>
        /// The previous position is kept beside the current one so a reader can compare the two;
        /// nothing here keeps either within ScaleMeterSize.
        /// </summary>
        public virtual int ScaleMeterPreviousPosition { get; set; }
        public virtual int ScaleMeterSize { get; set; }
        public virtual double TotalWin { get; set; }
    }
}
