/*
 * Immutable client data for one bonus game: asset key, config label and maximum coin reward, with
 * a constant label that marks the tutorial configuration.
 */
namespace BRITEVEX.ElevatorMiniGame.BonusGame.Model
{
    public class BonusGameClientInfo
    {
        public BonusGameClientInfo(string assetKey, string configLabel, double maxCoinsReward)
        {
            AssetKey = assetKey;
            ConfigLabel = configLabel;
            MaxCoinsReward = maxCoinsReward;
        }

        public string AssetKey { get; }
        public string ConfigLabel { get; }
        public double MaxCoinsReward { get; }

        public const string TutorialConfigLabel = "tutorial";
    }
}
