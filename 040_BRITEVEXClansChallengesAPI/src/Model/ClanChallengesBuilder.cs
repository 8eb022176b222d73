/*
 * Turns challenge DTOs into short and full challenge models. BuildShortList validates each DTO,
 * matches it to its asset by id, builds a model and returns the models sorted by position. DTOs
 * that are invalid or have no matching asset are logged and skipped. The remaining-time fields in
 * a DTO are relative milliseconds; they become absolute Unix timestamps by being added to the
 * current UTC time in milliseconds. A challenge with a positive start offset goes through
 * BuildNotStartedFull instead of the short path.
 */
using Core;
using Core.Utils;
using Linq.Extras;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.ClansChallenges.API.Model.Dto;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using XLog;

namespace BRITEVEX.ClansChallenges.API.Model
{
    internal class ClanChallengesBuilder : IClanChallengesBuilder
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ClanChallengesBuilder");

        public IChallengeShortModel[] BuildShortList(ChallengeDto[] challengesListDto, ChallengeAssetsModel[] assets) {
            if (challengesListDto.IsNullOrEmpty()) {
                Log.Error("Failed to build ClanChallengesModel. challengesListDto.IsNullOrEmpty");
                return Array<IChallengeShortModel>.Empty;
            }

            var challengeModelList = BuildChallengeModelList(challengesListDto, assets);
            // Reached when every DTO was skipped as invalid or unmatched.
            if (challengeModelList.IsNullOrEmpty()) {
                Log.Error("Failed to build ClanChallengesModel is null or empty.");
                return Array<IChallengeShortModel>.Empty;
            }

            return challengeModelList;
        }

        /// <summary>
        /// Returns the shared empty model when the DTO or asset is null or the DTO has no id. The
        /// reward list is passed through unchanged.
        /// </summary>
        public ChallengeFullModel BuildFull(ChallengeDto challengeDto, ChallengeAssetsModel asset,
            ChallengeRewardModel[] rewardModelList) {
            if (!IsChallengeInputValid(challengeDto, asset)) {
                return ChallengeFullModel.GetEmpty();
            }

            return BuildOneFullChallenge(challengeDto, asset, rewardModelList);
        }

        /// <summary>
        /// Start time is now plus the start offset. For example, a now of 1,000,000 ms and an
        /// offset of 60,000 give 1,060,000. The model keeps only the id, position, start time and
        /// feature type.
        /// </summary>
        public ChallengeFullModel BuildNotStartedFull(ChallengeDto challengeDto) {
            var startTimestampMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() + challengeDto.challengeStartsInMillis;
            var featureType = ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challengeDto.feature);
            return new ChallengeFullModel(challengeDto.challengeId, challengeDto.position, startTimestampMs, featureType);
        }

        private IChallengeShortModel[] BuildChallengeModelList(ChallengeDto[] challengesListDto, ChallengeAssetsModel[] assets) {
            var challengeModelList = new List<IChallengeShortModel>(challengesListDto.Length);
            foreach (var challenge in challengesListDto) {
                if (!IsChallengeDtoValid(challenge)) {
                    Log.Error("Failed to build ChallengeModel. challenge is invalid");
                    continue;
                }

                var assetModel = BuildChallengeAssetModel(assets, challenge);
                if (assetModel == null) {
                    Log.Error($"Failed to build ChallengeModel. challengeAsset for challengeAssetId={challenge.assetId} is invalid");
                    continue;
                }

                var challengeModel = BuildOneShortChallenge(challenge, assetModel);
                challengeModelList.Add(challengeModel);
            }
            // LINQ OrderBy is a stable sort, so challenges with equal Position keep their input
            // order.
            return challengeModelList.OrderBy(challenge => challenge.Position).ToArray();
        }

        private ChallengeAssetsModel BuildChallengeAssetModel(ChallengeAssetsModel[] assets, ChallengeDto challenge) {
            // An assetId of 0 means the challenge has no asset. It gets ChallengeAssetsModel.Empty
            // rather than null, so the caller still keeps the challenge.
            if (challenge.assetId == 0) {
                Log.Info($"No asset for challengeId:{challenge.challengeId}. feature:{challenge.feature}");
                return ChallengeAssetsModel.Empty;
            }

            // Compares against the string form of the numeric id. When nothing matches it returns
            // null, which makes the caller skip the challenge.
            return assets.FirstOrDefault(asset => asset.ChallengeAssetId == challenge.assetId.ToString());
        }

        private IChallengeShortModel BuildOneShortChallenge(ChallengeDto challenge, ChallengeAssetsModel challengeAsset) {
            // A positive start offset means the challenge has not begun. The asset matched by the
            // caller is not used on this path.
            if (challenge.challengeStartsInMillis > 0)
            {
                return BuildNotStartedFull(challenge);
            }
            // End time is now plus the remaining milliseconds. For example, a now of 1,000,000 and
            // 3,600,000 remaining give 4,600,000.
            var endTimestampMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() + challenge.challengeEndsInMillis;
            var featureType = ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challenge.feature);
            return new ChallengeShortModel(challenge.challengeId, challenge.position, challengeAsset, endTimestampMs, challenge.goal, challenge.progress, featureType);
        }

        private ChallengeFullModel BuildOneFullChallenge(ChallengeDto challenge, ChallengeAssetsModel challengeAsset,
            ChallengeRewardModel[] rewardModelList) {
            var endTimestampMs = DateTime.UtcNow.ToUnixTimeTotalMilliseconds() + challenge.challengeEndsInMillis;
            var featureType = ClanChallengesFeatureTypeConverter.ConvertToFeatureType(challenge.feature);
            return new ChallengeFullModel(challenge.challengeId, challenge.position, challengeAsset, endTimestampMs, challenge.goal, challenge.progress, rewardModelList, featureType);
        }

        /// <summary>
        /// The checks run in order, and the first one that fails logs its own message and returns
        /// false.
        /// </summary>
        private bool IsChallengeInputValid(ChallengeDto challengeDto, ChallengeAssetsModel asset) {
            if (challengeDto == null) {
                Log.Error("Failed to build ChallengeModel. challengeDto is null");
                return false;
            }

            if (asset == null) {
                Log.Error("Failed to build ChallengeModel. asset is null");
                return false;
            }

            if (!IsChallengeDtoValid(challengeDto)) {
                Log.Error("Failed to build ChallengeModel. challengeDto is invalid");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Rejects only a null DTO or an empty challengeId; no other field is checked.
        /// </summary>
        private bool IsChallengeDtoValid(ChallengeDto dto) {
            if (dto == null) {
                Log.Error("Failed to build ClanChallengesDto. dto is null");
                return false;
            }

            if (dto.challengeId.IsNullOrEmpty()) {
                Log.Error("Failed to build ClanChallengesDto. dto.challengeId.IsNullOrEmpty");
                return false;
            }

            return true;
        }
    }
}
