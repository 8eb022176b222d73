namespace BRITEVEX.Machines.Slots.Components.Promotions.LucyScratchCard
{
    /// <summary>What the scratch-card promotion's mini-game ended with: the points won, the bet they were won on and its multiplier.</summary>
    public class LucyScratchCardPromotionMiniGameResult
    {
        public double TotalWin { get; set; }

        public double TotalBet { get; set; }

        public int Multiplier { get; set; }
    }
}
