/*
 * Narrows the generic completion bonus service to set-completion bonuses. Every call passes
 * BonusTypeId.SlotoCardsSetCompletionBonus, and per-set calls add a filter matching the bonus's
 * album id, set id and album run number to the caller's album, set and iteration. Lookups, refresh
 * and SKU-unit queries are forwarded directly. Batch collection first runs
 * VerifyBatchCollectCompletionBonuses, then drops entries without a bonus id and sends the
 * remaining ids for the first entry's album in one request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.SlotoCards;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SlotoCardsV2.Completion.Common.Service;
using BRITEVEX.SlotoCardsV2.Completion.Common.Verification;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Common.Service
{
    internal class SetCompletionBonusService : ISetCompletionBonusService
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionBonusService));

        private readonly ISlotoCardsCompletionVerification _completionVerification;
        private readonly ISlotoCardsCompletionBonusService _completionBonusService;

        public SetCompletionBonusService(ISlotoCardsCompletionVerification completionVerification,
            ISlotoCardsCompletionBonusService completionBonusService)
        {
            _completionVerification = completionVerification;
            _completionBonusService = completionBonusService;
        }

        /// <summary>
        /// Returns set-completion bonuses of every album, set and iteration, with no filter.
        /// </summary>
        public SlotoCardsSetCompletionBonus[] GetSetCompletionBonuses()
        {
            return _completionBonusService.GetCompletionBonuses<SlotoCardsSetCompletionBonus>(
                bonusTypeId: BonusTypeId.SlotoCardsSetCompletionBonus);
        }

        public string GetSetCompletionBonusId(int albumId, int setId, int iteration)
        {
            return _completionBonusService.GetCompletionBonusId<SlotoCardsSetCompletionBonus>(
                bonusTypeId: BonusTypeId.SlotoCardsSetCompletionBonus,
                bonusFilter: b => CheckBonus(b, albumId, setId, iteration)
            );
        }

        public bool HasBonus(int albumId, int setId, int iteration)
        {
            return _completionBonusService.HasBonus<SlotoCardsSetCompletionBonus>(
                bonusTypeId: BonusTypeId.SlotoCardsSetCompletionBonus,
                bonusFilter: b => CheckBonus(b, albumId, setId, iteration)
            );
        }

        /// <summary>
        /// The loading interactor stops its refresh loop at the first set for which this returns
        /// true.
        /// </summary>
        public Task<bool> RefreshIfMissing(int albumId, int setId, int iteration)
        {
            return _completionBonusService.RefreshIfMissing<SlotoCardsSetCompletionBonus>(
                albumId,
                bonusTypeId: BonusTypeId.SlotoCardsSetCompletionBonus,
                bonusFilter: b => CheckBonus(b, albumId, setId, iteration)
            );
        }

        /// <summary>
        /// The factory reads the coin amount from SKU id "0" in these units and treats the other
        /// units as extra rewards.
        /// </summary>
        public SkuModel[] GetBonusSkuUnits(int albumId, int setId, int iteration)
        {
            return _completionBonusService.GetBonusSkuUnits<SlotoCardsSetCompletionBonus>(
                albumId,
                bonusTypeId: BonusTypeId.SlotoCardsSetCompletionBonus,
                bonusFilter: b => CheckBonus(b, albumId, setId, iteration)
            );
        }

        /// <summary>
        /// Collects by the bonus id already stored in the SetCompletionInfo instead of searching by
        /// set keys; the message names the set, album and iteration to report a missing bonus.
        /// </summary>
        public Task<Unit> CollectSetCompletionBonus(SetCompletionInfo setCompletion)
        {
            return _completionBonusService.CollectCompletionBonusById(
                setCompletion.AlbumId,
                setCompletion.ExtraRewardsBonusId,
                bonusTypeId: BonusTypeId.SlotoCardsSetCompletionBonus,
                bonusMissingInfo: $"The bonus is missing for {setCompletion.SetId} set in {setCompletion.AlbumId} album in {setCompletion.Iteration} iteration.");
        }

        /// <summary>
        /// Throws when verification rejects the batch, so a caller that needs a non-throwing path
        /// must call VerifyBatchCollectCompletionBonuses itself first.
        /// </summary>
        public Task<CollectUserBonusResponse[]> BatchCollectCompletionBonuses(SetCompletionInfo[] setCompletionInfos)
        {
            if (!VerifyBatchCollectCompletionBonuses(setCompletionInfos))
            {
                throw new Exception("setCompletionInfos not allowed to collect.");
            }

            var bonusIds = new List<string>();
            // Entries with a null, empty or whitespace bonus id are logged and skipped instead of
            // failing the batch; e.g. three sets where one lacks an id produce a request with two
            // ids.
            foreach (var info in setCompletionInfos)
            {
                var bonusId = info.ExtraRewardsBonusId;
                if (string.IsNullOrWhiteSpace(bonusId))
                {
                    Log.Error($"The bonus is missing for {info.SetId} set in {info.AlbumId} album in {info.Iteration} iteration.");
                    continue;
                }
                bonusIds.Add(bonusId);
            }

            // When every entry was skipped, the result is a completed task holding null rather
            // than an empty array, so callers must null-check it.
            if (bonusIds.Count == 0)
            {
                Log.Error($"There are no bonuses. Nothing to Collect.");
                return Task.FromResult<CollectUserBonusResponse[]>(null);
            }

            // Taking the album from the first entry is valid only because verification already
            // required every entry to share one album and one iteration.
            var albumId = setCompletionInfos.First().AlbumId;
            return _completionBonusService.BatchCollectCompletionBonuses(albumId, bonusIds.ToArray());
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure returns false. The order is: bonus
        /// rewards enabled, non-empty input, a single album, a single iteration, then the album's
        /// bonus restrictions.
        /// </summary>
        public bool VerifyBatchCollectCompletionBonuses(SetCompletionInfo[] setCompletionInfos)
        {
            if (!_completionVerification.IsRewardWithBonusesEnabled())
            {
                return false;
            }
            if (setCompletionInfos == null || setCompletionInfos.Length == 0)
            {
                Log.Warn("Missing info about sets completions.");
                return false;
            }

            var firstSetCompletion = setCompletionInfos.First();
            // Each entry, the first included, is compared with the first entry's album id; one
            // differing album rejects the whole batch.
            if (setCompletionInfos.Any(x => x.AlbumId != firstSetCompletion.AlbumId))
            {
                Log.Warn("The Batch collect does not support a collect of Sets form different Albums.");
                return false;
            }

            if (setCompletionInfos.Any(x => x.Iteration != firstSetCompletion.Iteration))
            {
                Log.Warn("The Batch collect does not support a collect of Sets form different Album Iterations.");
                return false;
            }
            if (!_completionVerification.VerifyBonusRestrictions(firstSetCompletion.AlbumId))
            {
                Log.Warn($"Reward via bonuses does not supported for {firstSetCompletion.AlbumId} album.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// A bonus matches only when all three keys agree; the iteration is compared with the
        /// bonus's album run number.
        /// </summary>
        private bool CheckBonus(SlotoCardsSetCompletionBonus bonusInfo, int albumId, int setId, int iteration)
        {
            return bonusInfo.collectiblesAlbumId == albumId
                && bonusInfo.collectiblesSetId == setId
                && bonusInfo.collectiblesAlbumRunNumber == iteration;
        }
    }
}
