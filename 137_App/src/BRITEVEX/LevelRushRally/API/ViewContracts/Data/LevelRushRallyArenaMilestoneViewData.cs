using BRITEVEX.CommonViews.Scroll;
using BRITEVEX.LevelRushRally.API.DynamicAssets;

namespace BRITEVEX.LevelRushRally.API.ViewContracts.Data
{
    /// <summary>
    /// What a milestone's card shows: its icon, the Ballinko balls and coins it can win, whether it is the current one
    /// (with the Ballinko pointer) and enabled, its podium (number, kind, next number), whether the coins prize shows,
    /// and the reward.
    /// </summary>
    public class LevelRushRallyArenaMilestoneViewData
    {
        public LevelRushRallyArenaMilestoneViewData(IAssetInfo iconAsset, string ballsCountStr, string maxWinStr, bool showBallinkoPointer,
            bool enabled, string podiumIndexStr, PodiumType podiumType, bool showMaxCoinsPrize, string nextPodiumIndexStr, string reward)
        {
            IconAsset = iconAsset;
            BallsCountStr = ballsCountStr;
            MaxWinStr = maxWinStr;
            ShowBallinkoPointer = showBallinkoPointer;
            Enabled = enabled;
            PodiumIndexStr = podiumIndexStr;
            PodiumType = podiumType;
            ShowMaxCoinsPrize = showMaxCoinsPrize;
            NextPodiumIndexStr = nextPodiumIndexStr;
            Reward = reward;
        }

        public IAssetInfo IconAsset { get; }
        public string BallsCountStr { get; }
        public string MaxWinStr { get; }
        public bool ShowBallinkoPointer { get; }
        public bool Enabled { get; }
        public string PodiumIndexStr { get; }
        public PodiumType PodiumType { get; }
        public bool ShowMaxCoinsPrize { get; }
        public string NextPodiumIndexStr { get; }
        public string Reward { get; }
    }
}
