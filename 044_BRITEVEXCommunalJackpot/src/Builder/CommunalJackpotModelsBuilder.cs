/*
 * Turns communal jackpot DTOs received from the service into models. Every build method first asks
 * the injected validator whether the DTO is acceptable. If it is not, the method logs an error and
 * returns the model type's Empty instance instead of throwing. Jackpot info and mini-game info are
 * sorted by index or ID while building, whereas result data keeps the order in which it arrived.
 * Mini-game wedges are linked, by bundle ID, to bundle models supplied by the caller.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.Dto;
using BRITEVEX.CommunalJackpot.Dto.Converter;
using BRITEVEX.CommunalJackpot.Validator;

namespace BRITEVEX.CommunalJackpot.Builder
{
    public class CommunalJackpotModelsBuilder : ICommunalJackpotModelsBuilder
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(CommunalJackpotModelsBuilder));
        private readonly ICommunalJackpotDataValidator _validator;

        public CommunalJackpotModelsBuilder(ICommunalJackpotDataValidator validator)
        {
            _validator = validator;
        }

        public CommunalJackpotInfoModel BuildJackpotInfo(CommunalJackpotInfoDto jackpotInfoDto)
        {
            if (!_validator.ValidateJackpotInfo(jackpotInfoDto))
            {
                Log.Error($"Received not valid {nameof(CommunalJackpotInfoDto)}. Return Empty model");
                return CommunalJackpotInfoModel.Empty;
            }

            // Prize pools are ordered ascending by jackpotIndex, so pools arriving with indices 2,
            // 0, 1 end up in positions 0, 1, 2; the jackpots themselves keep their received order.
            return new CommunalJackpotInfoModel(jackpotInfoDto.jackpots.Select( j => new CommunalJackpotModel(
                j.jackpotInstanceId,
                j.maxAvailableJackpotIndex,
                j.activeGames,
                j.prizePools.OrderBy(pp => pp.jackpotIndex)
                    .Select(p => new CommunalJackpotPrizePoolModel(
                        p.jackpotIndex,
                        p.amount,
                        p.lastWinnerUserId,
                        p.lastWinnerName,
                        p.version)).ToArray())).ToArray());
        }

        public CommunalJackpotMiniGameInfoModel BuildMiniGameInfo
            (CommunalJackpotMiniGameInfoDto miniGameInfoDto, BundleModel[] bundlesModel, List<string> bundlesIds)
        {
            if (!_validator.ValidateMiniGameInfo(miniGameInfoDto))
            {
                Log.Error($"Received not valid {nameof(CommunalJackpotMiniGameInfoDto)}. Return Empty model");
                return CommunalJackpotMiniGameInfoModel.Empty;
            }
            
            // Rejects the case where bundle IDs were requested but no bundles came back. With no
            // requested IDs an empty bundle array passes and every wedge falls back to
            // BundleModel.Empty. Both arguments are read directly, so neither may be null.
            if (bundlesIds.Count > 0 && bundlesModel.Length == 0)
            {
                Log.Error($"Received not valid {nameof(BundleModel)}. Return Empty model");
                return CommunalJackpotMiniGameInfoModel.Empty;
            }
            
            // Circles are sorted by circleId and the wedges within each circle by id, so the
            // layout does not depend on the order the service sent them in.
            return new CommunalJackpotMiniGameInfoModel(miniGameInfoDto.circles.OrderBy(c => c.circleId).Select(c => new CommunalJackpotWheelCircleModel(
                c.circleId,
                c.wedges.OrderBy(w => w.id).Select(w => new CommunalJackpotWedgeModel(
                    w.id,
                    CommunalJackpotStringToEnumConverter.ConvertToWedgeType(w.type),
                    bundlesModel.FirstOrDefault(b => b.Id == w.bundleId, BundleModel.Empty),
                    w.jackpotIndex,
                    w.winAmount)).ToArray())).ToArray(),
                miniGameInfoDto.assetId);
        }

        public CommunalJackpotMiniGameResultModel BuildMiniGameResultInfo(CommunalJackpotMiniGameResultDto miniGameResultDto)
        {
            if (!_validator.ValidateMiniGameResultInfo(miniGameResultDto))
            {
                Log.Error($"Received not valid {nameof(CommunalJackpotMiniGameResultDto)}. Return Empty model");
                return CommunalJackpotMiniGameResultModel.Empty;
            }

            // Nothing here is sorted: prize pools, won circles and reward results stay in the
            // service's order.
            return new CommunalJackpotMiniGameResultModel(miniGameResultDto.prizePools.Select(p => new CommunalJackpotPrizePoolModel(
                p.jackpotIndex,
                p.amount,
                p.lastWinnerUserId,
                p.lastWinnerName,
                p.version)).ToArray(),
                miniGameResultDto.circles.Select(c => new CommunalJackpotWinCircleModel(
                    c.circleId,
                    c.wedgeId,
                    c.win)).ToArray(),
                miniGameResultDto.rewardResponses.Select(rr => new CommunalJackpotRewardResultModel(
                    rr.skuId,
                    rr.skuData.amount,
                    rr.skuData.boardId)).ToArray());
        }

        public CommunalJackpotMiniGameRewardModel BuildMiniGameRewardInfo(CommunalJackpotMiniGameRewardDto data)
        {
            if (!_validator.ValidateMiniGameRewardInfo(data))
            {
                Log.Error($"Received not valid {nameof(CommunalJackpotMiniGameRewardDto)}. Return Empty model");
                return CommunalJackpotMiniGameRewardModel.Empty;
            }

            // Only the game ID is carried over into the reward model.
            return new CommunalJackpotMiniGameRewardModel(data.gameId);
        }
    }
}
