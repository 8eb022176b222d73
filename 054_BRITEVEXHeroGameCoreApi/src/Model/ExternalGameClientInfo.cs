/*
 * Read-only client settings for an external game: a config label, game type, asset key, a maximum
 * coin reward, a premium and a freemium maximum level id, and a list of special levels.
 */
namespace BRITEVEX.HeroGameCore.Api.Model
{
    public class ExternalGameClientInfo
    {
        public ExternalGameClientInfo(string configLabel, string gameType, string assetKey, double maxCoinsReward, int premiumLevelMaxId, int freemiumLevelMaxId,
            ExternalGameSpecialLevel[] specialLevels)
        {
            ConfigLabel = configLabel;
            GameType = gameType;
            AssetKey = assetKey;
            PremiumLevelMaxId = premiumLevelMaxId;
            FreemiumLevelMaxId = freemiumLevelMaxId;
            // The array reference is stored as passed, not copied, so later changes to the
            // caller's array show through SpecialLevels.
            SpecialLevels = specialLevels;
            MaxCoinsReward = maxCoinsReward;
        }

        public string ConfigLabel { get; }
        public string GameType { get; }
        public string AssetKey { get; }
        public double MaxCoinsReward { get; }

        public int PremiumLevelMaxId { get; }
        public int FreemiumLevelMaxId { get; }
        public ExternalGameSpecialLevel[] SpecialLevels { get; }
    }
}
