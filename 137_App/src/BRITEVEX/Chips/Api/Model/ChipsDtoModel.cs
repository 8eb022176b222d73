namespace BRITEVEX.Chips.Api.Model
{
    /// <summary>
    /// The chips state of one game: the chips amount and the bonus chips not yet added to it, the average bets and the
    /// jackpot. A clone is a separate copy.
    /// </summary>
    public class ChipsDtoModel
    {
        public int ChipsAmount;
        public int AdditionalChips;
        public double AverageBet;
        public double AverageTotalBet;
        public double Jackpot;

        /// <summary>The chips with the bonus chips not yet added to them.</summary>
        public int TotalNumberOfChips => ChipsAmount + AdditionalChips;

        public ChipsDtoModel Clone() => (ChipsDtoModel)MemberwiseClone();
    }
}
