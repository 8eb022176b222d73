/*
 * Holds one challenge's assets: an asset id, text entries looked up by asset name, and
 * call-to-action settings in ChallengeCtaAssetsModel. Both classes offer an Empty instance with
 * blank strings, so callers get defaults instead of null.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.InApp.API.Model;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ChallengeAssetsModel
    {
        public static readonly ChallengeAssetsModel Empty = new ChallengeAssetsModel(String.Empty, new Dictionary<string, string>(), ChallengeCtaAssetsModel.Empty);

        private readonly Dictionary<string, string> _texts;

        public ChallengeCtaAssetsModel CtaAssetsModel { get; }
        public string ChallengeAssetId { get; }
        
        public ChallengeAssetsModel(string challengeAssetId, Dictionary<string, string> texts, ChallengeCtaAssetsModel ctaAssetsModel)
        {
            ChallengeAssetId = challengeAssetId;
            _texts = texts;
            CtaAssetsModel = ctaAssetsModel;
        }

        /// <summary>
        /// A missing key gives an empty string instead of throwing, so UI code can bind the result
        /// directly. A null assetName still makes the dictionary lookup throw.
        /// </summary>
        public string GetText(string assetName) => _texts.TryGetValue(assetName, out var result) ? result : string.Empty;
    }

    public class ChallengeCtaAssetsModel
    {
        /// <summary>
        /// Empty still has DEEP_LINK as its action type, so the type alone does not tell an empty
        /// CTA apart from a real one; check the blank name or data instead.
        /// </summary>
        public static readonly ChallengeCtaAssetsModel Empty = new ChallengeCtaAssetsModel(MessageAction.DEEP_LINK, String.Empty, String.Empty);

        public MessageAction ChallengeCtaActionType { get; }
        public string ChallengeCtaButtonName { get; }
        public string ChallengeCtaActionData { get; }

        public ChallengeCtaAssetsModel(MessageAction challengeCtaActionType, string challengeCtaButtonName, string challengeCtaActionData)
        {
            ChallengeCtaActionType = challengeCtaActionType;
            ChallengeCtaButtonName = challengeCtaButtonName;
            ChallengeCtaActionData = challengeCtaActionData;
        }
    }
}
