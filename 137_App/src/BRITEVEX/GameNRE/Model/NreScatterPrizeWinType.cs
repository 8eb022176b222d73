namespace BRITEVEX.GameNRE.Model
{
    /// <summary>The win type of a scatter feature's prize, by its id.</summary>
    public class NreScatterPrizeWinType
    {
        public int id { get; set; }
    }
}
