namespace BRITEVEX.Tournamania.API.Contest.Dto
{
    /// <summary>
    /// A contest's prizes by rank. IContestApi's answer; nothing in the tree reads its fields.
    /// </summary>
    public class ContestPrizeDistributionResponse
    {
    }
}
