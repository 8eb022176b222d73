/*
 * Finds, refreshes and collects set and album completion bonuses held by the user bonus service.
 * Lookups fetch the bonuses of one bonus type, read each bonus's info as the requested completion
 * bonus type, and skip those for which that gives null. The single-bonus lookups then take the
 * first bonus that matches the caller's predicate. Public collect and refresh calls first pass the
 * album through the verification rules and do nothing when it fails. Dispose cancels a token that
 * the collect steps check after their awaits, so results arriving after disposal are dropped
 * without errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using BRITEVEX.UserBonuses.API.SkuModelConverter;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;

namespace BRITEVEX.SlotoCardsV2.Completion.Common.Service
{
    internal class SlotoCardsCompletionBonusService : ISlotoCardsCompletionBonusService, IDisposable
    {
        private readonly IUserBonusService _userBonusService;
        private readonly ISlotoCardsCompletionVerification _completionVerification;
        private readonly ISkuModelConverter _skuModelConverter;

        /// <summary>
        /// Only its cancellation flag is read; this token is not passed to the bonus service.
        /// </summary>
        private CancellationTokenSource _disposeToken;

        public SlotoCardsCompletionBonusService(IUserBonusService userBonusService,
                                                ISlotoCardsCompletionVerification completionVerification,
                                                ISkuModelConverter skuModelConverter)
        {
            _userBonusService = userBonusService;
            _completionVerification = completionVerification;
            _skuModelConverter = skuModelConverter;

            _disposeToken = new CancellationTokenSource();
        }

        #region Implementation of IDisposable

        public void Dispose()
        {
            _disposeToken.Cancel();
            _disposeToken.Dispose();
        }

        #endregion

        #region Implementation of ISlotoCardsCompletionBonusService

        public TBonusInfoType[] GetCompletionBonuses<TBonusInfoType>(BonusTypeId bonusTypeId) where TBonusInfoType : SlotoCardsCompletionBonus
        {
            // Checks only whether the mechanic is enabled, not the album-based support rule that
            // the collect methods also apply.
            if (!_completionVerification.IsRewardWithBonusesEnabled())
            {
                // Returns null, not an empty array, when the mechanic is disabled or the bonus
                // service has no data. An empty array means bonuses exist but none yield a typed
                // info.
                return null;
            }

            var userBonus = _userBonusService.GetBonusesInfo(bonusTypeId);
            if (userBonus == null)
            {
                return null;
            }
            var userBonuses = userBonus.ToArray();

            var result = new List<TBonusInfoType>();
            for (var i = 0; i < userBonuses.Count(); i++)
            {
                // Bonuses for which GetBonusInfo returns null are left out of the result.
                var bonusInfo = userBonuses[i].GetBonusInfo<TBonusInfoType>();
                if (bonusInfo != null)
                {
                    result.Add(bonusInfo);
                }
            }

            return result.ToArray();
        }

        public string GetCompletionBonusId<TBonusInfoType>(BonusTypeId bonusTypeId, Func<TBonusInfoType, bool> predicate) where TBonusInfoType : SlotoCardsCompletionBonus
        {
            return GetCompletionBonusInternal(bonusTypeId, predicate)?.BonusId;
        }

        public bool HasBonus<TBonusInfoType>(BonusTypeId bonusTypeId, Func<TBonusInfoType, bool> predicate) where TBonusInfoType : SlotoCardsCompletionBonus
        {
            return GetCompletionBonusInternal(bonusTypeId, predicate) != null;
        }

        /// <summary>
        /// Returns true only when it actually refreshed. It returns false both when the album fails
        /// verification and when a matching bonus is already present. The refresh is awaited, but
        /// the bonus is not looked up again afterwards.
        /// </summary>
        public async Task<bool> RefreshIfMissing<TBonusInfoType>(int albumId, BonusTypeId bonusTypeId, Func<TBonusInfoType, bool> predicate)
            where TBonusInfoType : SlotoCardsCompletionBonus
        {
            if (!_completionVerification.VerifyBonusRestrictions(albumId)) { return false; };

            if (!HasBonus(bonusTypeId, predicate))
            {
                await _userBonusService.Refresh();
                return true;
            }

            return false;
        }

        public SkuModel[] GetBonusSkuUnits<TBonusInfoType>(int albumId, BonusTypeId bonusTypeId, Func<TBonusInfoType, bool> predicate)
            where TBonusInfoType : SlotoCardsCompletionBonus
        {
            return GetCompletionBonusInternal(bonusTypeId, predicate)?.SkuUnits?.Select(_skuModelConverter.Convert).ToArray();
        }

        /// <summary>
        /// Has three outcomes. If the album fails verification, it returns without collecting. If
        /// no bonus matches, it throws ArgumentNullException carrying errorMessage, or a default
        /// text when errorMessage is blank. Otherwise it collects the first match.
        /// </summary>
        public async Task<Unit> CollectCompletionBonus<TBonusInfoType>(int albumId, BonusTypeId bonusTypeId, Func<TBonusInfoType, bool> predicate, string errorMessage)
            where TBonusInfoType : SlotoCardsCompletionBonus
        {
            if (!_completionVerification.VerifyBonusRestrictions(albumId)) { return Unit.Nothing; };

            var bonusId = GetCompletionBonusInternal(bonusTypeId, predicate)?.BonusId;
            if (bonusId == null)
            {
                throw new ArgumentNullException(string.IsNullOrWhiteSpace(errorMessage) ? "The bonus is missing" : errorMessage);
            }
            await CollectBonus(bonusId, bonusTypeId);

            return Unit.Nothing;
        }

        public async Task<Unit> CollectCompletionBonusById(int albumId, string completionBonusId, BonusTypeId bonusTypeId, string errorMessage)
        {
            if (!_completionVerification.VerifyBonusRestrictions(albumId)) { return Unit.Nothing; };

            if (completionBonusId == null)
            {
                throw new ArgumentNullException(string.IsNullOrWhiteSpace(errorMessage) ? "The bonus is missing" : errorMessage);
            }

            await CollectBonus(completionBonusId, bonusTypeId);

            return Unit.Nothing;
        }

        public Task<CollectUserBonusResponse[]> BatchCollectCompletionBonuses(int albumId, string[] bonusesIds)
        {
            // A failed verification gives a task whose result is null, not an exception.
            if (!_completionVerification.VerifyBonusRestrictions(albumId)) { return Task.FromResult<CollectUserBonusResponse[]>(null); }

            // This method is not async, so missing ids throw from the call itself rather than
            // faulting the returned task.
            if (bonusesIds == null
                || bonusesIds.Length == 0)
            {
                throw new ArgumentNullException("Missing bonusesIds for collecting bonuses.");
            }

            return BatchCollectBonuses(bonusesIds);
        }
        #endregion

        #region Private methods

        private async Task<Unit> CollectBonus(string bonusId, BonusTypeId bonusTypeId)
        {
            var collectResult = await _userBonusService.Collect(bonusId: bonusId, bonusType: bonusTypeId, addToSkuModel: true);
            // After disposal the result is ignored, even a null one, and the call ends normally.
            if (_disposeToken.IsCancellationRequested)
            {
                return Unit.Nothing;
            }

            if(collectResult == null)
            {
                // While the service is still alive, a null result is an error that faults the
                // awaiting collect call.
                throw new Exception($"The collecting {bonusId} bonus returned null.");
            }

            return Unit.Nothing;
        }

        private async Task<CollectUserBonusResponse[]> BatchCollectBonuses(string[] bonusIds)
        {
            var collectResult = await _userBonusService.BatchCollect(bonusIds: bonusIds);
            if (_disposeToken.IsCancellationRequested)
            {
                return null;
            }

            if (collectResult == null)
            {
                // All ids go into the message, joined by commas; for example, ["a", "b"] gives
                // "a,b".
                var firstBonusId = string.Join(",", bonusIds);
                throw new Exception($"The collecting {firstBonusId} bonuses returned null.");
            }

            return collectResult;
        }

        /// <summary>
        /// Shared lookup for the single-bonus methods. It returns the first bonus, in the service's
        /// order, whose typed info exists and satisfies predicate, or null when none match or the
        /// service has no data.
        /// </summary>
        private UserBonus GetCompletionBonusInternal<TBonusInfoType>(BonusTypeId bonusTypeId, Func<TBonusInfoType, bool> predicate)
            where TBonusInfoType : SlotoCardsCompletionBonus
        {
            var userBonus = _userBonusService.GetBonusesInfo(bonusTypeId);
            if (userBonus == null)
            {
                return null;
            }
            var userBonuses = userBonus.ToArray();
            UserBonus targetUserBonus = null;
            for (var i = 0; i < userBonuses.Count(); i++)
            {
                var bonusInfo = userBonuses[i].GetBonusInfo<TBonusInfoType>();
                if (bonusInfo != null
                    && predicate(bonusInfo))
                {
                    targetUserBonus = userBonuses[i];
                    break;
                }
            }

            return targetUserBonus;
        }

        #endregion
    }
}
