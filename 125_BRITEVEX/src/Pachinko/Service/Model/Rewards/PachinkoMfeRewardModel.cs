/*
 * Reward payload with four strings: source type, source id, game type and game uid, all set once.
 * Empty uses empty strings for all four, not null.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoMfeRewardModel : PachinkoRewardModelBase
    {
        public readonly string SourceType;
        public readonly string SourceId;
        public readonly string GameType;
        public readonly string GameUid;

        public PachinkoMfeRewardModel(string sourceType, string sourceId, string gameType, string gameUid)
        {
            SourceType = sourceType;
            SourceId = sourceId;
            GameType = gameType;
            GameUid = gameUid;
        }

        public static readonly PachinkoMfeRewardModel Empty = new PachinkoMfeRewardModel(string.Empty, string.Empty, string.Empty, string.Empty);
    }
}
