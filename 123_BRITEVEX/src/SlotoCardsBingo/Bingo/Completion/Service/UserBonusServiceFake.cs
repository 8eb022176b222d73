/*
 * Implements the user bonus service from the bingo storage and fixed values. GetBonusesInfo builds
 * one coin bonus for each combination of the board completion held in storage. Collect answers
 * with one fixed response after three seconds, and Refresh completes immediately.
 * InvokeBonusReadyEvent lets a caller raise BonusReady directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SlotoCardsBingo;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Model;
using BRITEVEX.SlotoCardsBingo.Bingo.Common.Storage;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.Dto;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;

namespace BRITEVEX.SlotoCardsBingo.Bingo.Completion.Service
{
    public class UserBonusServiceFake : IUserBonusService
    {
        private readonly IBingoStorage _bingoStorage;
        public event Action<UserBonus> BonusReady;
        public event Action OnBonusesChanged;

        public UserBonusServiceFake(IBingoStorage bingoStorage)
        {
            _bingoStorage = bingoStorage;
        }
        
        /// <summary>
        /// Raises BonusReady with the given bonus; when nothing is subscribed, the null-conditional
        /// call does nothing.
        /// </summary>
        public void InvokeBonusReadyEvent(UserBonus bonus)
        {
            BonusReady?.Invoke(bonus);
        }

        /// <summary>
        /// Every argument is ignored: each call waits three seconds and returns the same fixed
        /// response with an empty sku result array.
        /// </summary>
        public async Task<CollectUserBonusResponse> Collect(string bonusId, BonusTypeId bonusType = BonusTypeId.Undefined, bool bonusNewFrontend = false)
        {
            await Task.Delay(3000);
            
            return new CollectUserBonusResponse(
                1234567890, 
                new object(), 
                "1",
                BonusTypeId.Undefined,
                Array.Empty<UserBonusSkuUnitResultModel>());
        }

        public Task<CollectUserBonusResponse[]> BatchCollect(string[] bonusIds)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<UserBonus> GetBonuses(params BonusTypeId[] names)
        {
            throw new NotImplementedException();
        }

        public IEnumerable<UserBonus> GetBonusesByTypes(BonusTypeId[] types, bool includeExpired = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The bonusType argument is ignored. When storage holds no current completion this returns
        /// null rather than an empty sequence, so callers must check for null. Otherwise it returns
        /// one bonus per combination, in combination order, including any full combination.
        /// </summary>
        public IEnumerable<UserBonus> GetBonusesInfo(BonusTypeId bonusType)
        {
            BingoBoardCompletion completion = _bingoStorage.CurrentBoardCompletion;

            if (completion == null)
            {
                return null;
            }

            return completion.Combinations
                .Select(c => GetDummyUserBonus(c))
                .ToList();
        }

        public UserBonus GetBonusInfo(BonusTypeId bonusType, string bonusId)
        {
            throw new NotImplementedException();
        }

        public bool IsBonusAvailable(BonusTypeId bonusType)
        {
            throw new NotImplementedException();
        }

        public Task Refresh()
        {
            return Task.FromResult(true);
        }

        public void RemoveBonus(BonusTypeId bonusType, string bonusId)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each bonus carries the combination's coin reward as a single Coins sku, with
        /// DateTime.MaxValue as its expiry and collection allowed. Its bingo info copies the
        /// combination's type string, special flag and id; the board id, tag, seed and bonus type
        /// are fixed.
        /// </summary>
        private UserBonus GetDummyUserBonus(BingoCombination combination)
        {
            return new UserBonus(
                bonusSeed: 0,
                expirationDate: DateTime.MaxValue,
                tag: "1",
                bonusType: BonusTypeId.Undefined,
                skus: new[]
                {
                    new UserBonusSkuUnitDto()
                    {
                        skuId = SF.Common.Model.SkuId.Coins,
                        skuData = new UserBonusSkuDataDto()
                        {
                            amount = combination.Reward.Coins
                        }
                    }
                },
                bonusInfo: new SlotoCardsBingoBonusInfo()
                {
                    boardId = "0",
                    combination = new SlotoCardsBingoCombination()
                    {
                        type = CombinationType2Str(combination.Info.Type),
                        isSpecial = combination.IsSpecial,
                        combinationId = combination.CombinationId
                    }
                },
                isAvailableToCollect: true);
        }
        
        /// <summary>
        /// Maps the enum to upper-case names, for example Column becomes "COLUMN". Any value
        /// outside the four listed cases yields "Undefined".
        /// </summary>
        private string CombinationType2Str(CombinationType type)
        {
            switch (type)
            {
                case CombinationType.Row:
                    return "ROW";
                case CombinationType.Column:
                    return "COLUMN";
                case CombinationType.Diagonal:
                    return "DIAGONAL";
                case CombinationType.Full:
                    return "FULL";
                default:
                    return "Undefined";
            }
        }
    }
}
