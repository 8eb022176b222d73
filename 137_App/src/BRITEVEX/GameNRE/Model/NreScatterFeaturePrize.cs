namespace BRITEVEX.GameNRE.Model
{
    /// <summary>A prize of a scatter feature: its value and the win type it is (none for a plain prize).</summary>
    public class NreScatterFeaturePrize
    {
        public double value { get; set; }
        public NreScatterPrizeWinType winType { get; set; }
    }
}
