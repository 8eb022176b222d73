/*
 * Turns mini-game reward data into PachinkoMiniGameRewardModel for skuId 74 only. Build reads the
 * nested game record, maps its gameType string through a one-entry table, and passes the template
 * id along. Any other dto type gets PachinkoMiniGameRewardModel.Empty.
 */
using System.Collections.Generic;
using BRITEVEX.Pachinko.Service.Dto.Rewards;
using BRITEVEX.Pachinko.Service.Model.Rewards;

namespace BRITEVEX.Pachinko.Service.Model.Builder.Rewards
{
    public class PachinkoMiniGameRewardBuilder : IPachinkoRewardBuilder
    {
        public static readonly PachinkoMiniGameRewardModel Empty = new PachinkoMiniGameRewardModel(MiniGameType.Unknown, -1);

        private const string WildCardMiniGame = "wild-card";

        private static readonly Dictionary<string, MiniGameType> _miniGameTypes = new Dictionary<string, MiniGameType>
        {
            {WildCardMiniGame, MiniGameType.WildCard}
        };

        public bool CanBuild(int skuId)
        {
            return skuId == 74;
        }

        public PachinkoRewardModelBase Build(PachinkoRewardDataDto dto)
        {
            // Expects rewardDto.game to be non-null; a null game throws NullReferenceException
            // here.
            if (dto is PachinkoMiniGameRewardDto rewardDto)
            {
                return new PachinkoMiniGameRewardModel(GetMiniGameType(rewardDto.game.gameType), rewardDto.game.templateId);
            }

            return PachinkoMiniGameRewardModel.Empty;
        }

        private static MiniGameType GetMiniGameType(string gameTypeString)
        {
            // Only "wild-card" maps to WildCard; any other string, such as "dice", gives Unknown.
            // A null string makes ContainsKey throw ArgumentNullException.
            if (!_miniGameTypes.ContainsKey(gameTypeString))
            {
                return MiniGameType.Unknown;
            }

            return _miniGameTypes[gameTypeString];
        }
    }
}
