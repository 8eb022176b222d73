// The clan chests' model builder (BRITEVEX.Clans.Arena.Chests.Model.ClanChestsModelBuilder, which 123's ClansApiModule
// registers as IClanChestsModelBuilder): the server's cycle as ClanChestsModel, levels and chests lowest first, the
// signed-in player as its own member.
using System.Linq;
using BRITEVEX.Clans.API.Chests.Model;
using BRITEVEX.Clans.API.Chests.Model.Config;
using BRITEVEX.Clans.API.Chests.Model.State;
using BRITEVEX.Contracts.Session;

namespace BRITEVEX.Clans.Arena.Chests.Model
{
    public class ClanChestsModelBuilder : IClanChestsModelBuilder
    {
        private readonly IGameSession _gameSession;

        public ClanChestsModelBuilder(IGameSession gameSession)
        {
            _gameSession = gameSession;
        }

        /// <summary>
        /// A null dto, which ClanChestsService passes on when the server call fails in a
        /// recoverable way, gives ClanChestsModel.Empty instead of a model. Otherwise the fields
        /// are copied over as they are, and OwnUserId is the signed-in player's id, read from the
        /// game session on each build.
        /// </summary>
        public ClanChestsModel Build(ClanChestsDto dto, string clanId)
        {
            if (dto == null)
                return ClanChestsModel.Empty;
            return new ClanChestsModel
            {
                ClanId = clanId,
                CycleEndTimestampUtc = dto.cycleEndTimestamp,
                GeneralAssetId = dto.assetId,
                TotalPoints = dto.totalPoints,
                OwnUserId = _gameSession.UserId,
                Rewards = (dto.rewards ?? new ClanChestsDto.RewardDto[0])
                    .OrderBy(reward => reward.fromClanPoints)
                    .Select(reward => new ClanChestsRewardModel
                    {
                        FromClanPoints = reward.fromClanPoints,
                        Chests = (reward.chests ?? new ClanChestsDto.ChestDto[0])
                            .OrderBy(chest => chest.fromUserPoints)
                            .Select(chest => new ClanChestsRewardChestModel
                            {
                                FromUserPoints = chest.fromUserPoints,
                                AssetId = chest.assetId,
                                BundleId = chest.bundleId,
                                CoinsAmount = chest.coinsAmount
                            }).ToArray()
                    }).ToArray(),
                Users = (dto.users ?? new ClanChestsDto.UserDto[0])
                    .Select(user => new ClanChestsUserStateModel { UserId = user.userId, Points = user.points })
                    .ToArray()
            };
        }
    }
}
