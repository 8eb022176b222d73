/*
 * Reward payload that keeps a mini game type and template id private. Only IsWildCardMiniGame
 * reads them, and it is true just for WildCard. Empty uses Unknown and -1.
 */
namespace BRITEVEX.Pachinko.Service.Model.Rewards
{
    public class PachinkoMiniGameRewardModel : PachinkoRewardModelBase
    {
        private readonly MiniGameType _gameType;
        private readonly int _templateId;
        public bool IsWildCardMiniGame => _gameType == MiniGameType.WildCard;

        public PachinkoMiniGameRewardModel(MiniGameType gameType, int templateId)
        {
            _gameType = gameType;
            _templateId = templateId;
        }

        public static readonly PachinkoMiniGameRewardModel Empty = new PachinkoMiniGameRewardModel(MiniGameType.Unknown, -1);
    }
}
