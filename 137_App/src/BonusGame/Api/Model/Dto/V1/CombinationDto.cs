namespace BonusGame.Api.Model.Dto.V1
{
    /// <summary>
    /// A combination of item features and what it rewards; complete once every feature of it is matched.
    /// </summary>
    public class CombinationDto
    {
        public int combinationId;
        public FeaturesDto[] features;
        public RewardDto[] rewards;
        public bool complete;
        public object info;
        /// <summary>How many of the combination's items were found (the royal flip bonus's coins).</summary>
        public int matchCount;
    }
}
