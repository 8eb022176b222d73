namespace BRITEVEX.StampCards.Api.Dto
{
    /// <summary>One stamp card as the server sends it; expireIn is the time left in milliseconds (0: it never expires).</summary>
    public class StampCardDto
    {
        public int targetStampsCount;
        public int reachedStampsCount;
        public double rewardAmount;
        public double goldItemRewardAmount = -1;
        public double bonusMultiplier;
        public long expireIn;
        public string[] stampTypes;
        public StampMiniGameDto currentGame;
        public string gameId;
    }
}
