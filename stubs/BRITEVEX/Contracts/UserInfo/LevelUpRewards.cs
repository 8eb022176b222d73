// Stand-in for the framework's level-up rewards (BRITEVEX.Contracts.UserInfo.LevelUpRewards): the coins and
// experience a level-up gave, and the token to share it with; Empty when a level-up gave nothing.
namespace BRITEVEX.Contracts.UserInfo
{
    public class LevelUpRewards
    {
        public static readonly LevelUpRewards Empty = new LevelUpRewards(0, 0, string.Empty);

        public LevelUpRewards(double coins, int xp, string shareToken, double clubPoints = 0)
        {
            Coins = coins;
            Xp = xp;
            ShareToken = shareToken;
            ClubPoints = clubPoints;
        }

        /// <summary>The club points the level-up gave (the level-up popup shows them).</summary>
        public double ClubPoints { get; }

        public double Coins { get; }

        public int Xp { get; }

        public string ShareToken { get; }
    }
}
