/*
 * Supplies challenge assets for the arena challenge feature type only. Provide loads the text
 * assets for an asset id through the dynamic assets service with caching and wraps them, together
 * with a call-to-action model taken from the same texts, into a ChallengeAssetsModel. A missing id
 * or missing texts give ChallengeAssetsModel.Empty. A CTA problem gives only an empty CTA part,
 * while the texts are still returned.
 */
using System;
using System.Threading.Tasks;
using BRITEVEX.ClansChallenges.API.Public;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.DynamicAssets.API;
using XLog;

using System.Collections.Generic;
using Linq.Extras;
using BRITEVEX.Clans.API;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.Clans.Arena.Challenges
{
    internal class ClanCommunalChallengesAssetsProvider : IClanChallengesAssetsProvider
    {
        private readonly IDynamicAssetsService _dynamicAssetsService;

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanCommunalChallengesAssetsProvider));

        public ClanCommunalChallengesAssetsProvider(IDynamicAssetsService dynamicAssetsService)
        {
            _dynamicAssetsService = dynamicAssetsService;
        }

        public bool CanProvide(ClanChallengesFeatureType featureType)
        {
            return featureType == ClanChallengesFeatureType.Arena;
        }

        public async Task<ChallengeAssetsModel> Provide(string assetId)
        {
            if (string.IsNullOrEmpty(assetId))
            {
                Log.Error("Failed to provide ChallengeAssetsModel, assetId IsNullOrEmpty");
                return ChallengeAssetsModel.Empty;
            }

            // Only the keys listed in ClanCommunalChallengesAssetsConst.TextAssets are requested.
            var textAssets = await _dynamicAssetsService.GetTextAssetsWithCache(
                assetId,
                ClanCommunalChallengesAssetsConst.TextAssets
            );

            if (textAssets.IsNullOrEmpty())
            {
                Log.Error($"Failed to provide ChallengeAssetsModel, texts assets for {nameof(assetId)}:{assetId} " +
                          $"IsNullOrEmpty");
                return ChallengeAssetsModel.Empty;
            }

            // A failed CTA parse still yields a full model with ChallengeCtaAssetsModel.Empty as
            // its CTA part.
            var ctaAssetsModel = PrepareCtaAssets(textAssets);
            return new ChallengeAssetsModel(assetId, textAssets, ctaAssetsModel);
        }

        /// <summary>
        /// The action type and the button text are required, and missing either gives
        /// ChallengeCtaAssetsModel.Empty. The action data is optional and defaults to an empty
        /// string.
        /// </summary>
        private ChallengeCtaAssetsModel PrepareCtaAssets(Dictionary<string, string> ctaTextAssets)
        {
            if (!ctaTextAssets.TryGetValue("ChallengeArenaCtaActionType", out string actionType))
            {
                Log.Error($"Can get value from {nameof(ctaTextAssets)} for actionType.");
                return ChallengeCtaAssetsModel.Empty;
            }

            // Parsing ignores letter case, so a value that differs from a MessageAction member
            // name only in case still parses. Enum.TryParse also accepts a numeric string.
            if (!Enum.TryParse(actionType, true, out MessageAction messageAction))
            {
                Log.Error($"Not possible to parse {actionType} to a type {nameof(MessageAction)}");
                return ChallengeCtaAssetsModel.Empty;
            }

            if (!ctaTextAssets.TryGetValue("ChallengeArenaButtonText", out string ctaTitle))
            {
                Log.Error($"Can get value from {nameof(ctaTextAssets)} for ctaButtonName.");
                return ChallengeCtaAssetsModel.Empty;
            }

            string data = ctaTextAssets.TryGetValue("ChallengeArenaCtaActionData", out string actionData)
                ? actionData
                : string.Empty;

            return new ChallengeCtaAssetsModel(messageAction, ctaTitle, data);
        }
    }
}
