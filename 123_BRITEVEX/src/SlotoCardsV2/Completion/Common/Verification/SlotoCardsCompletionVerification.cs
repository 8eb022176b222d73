/*
 * Decides whether set and album completion rewards may be paid out through bonuses.
 * VerifyBonusRestrictions requires both checks to pass. The album must be supported by the dynamic
 * config, and the feature must be enabled for the user's segment through the feature provider.
 * Each failing check writes an info log before returning false.
 */
using System.Linq;
using BRITEVEX.Segmentation.API;
using BRITEVEX.SlotoCardsV2.Completion.Common.Configuration;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Completion.Common.Verification
{
    internal class SlotoCardsCompletionVerification : ISlotoCardsCompletionVerification
    {
        /// <summary>
        /// Sentinel that matches the config's default when the minimum album value is missing.
        /// </summary>
        private const int RewardWithBonusDisabledCriteria = -1;
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoCardsCompletionVerification");

        private readonly IFeatureProvider _featureProvider;
        private readonly ISlotoCardsCompletionConfig _completionConfig;

        public SlotoCardsCompletionVerification(IFeatureProvider featureProvider, ISlotoCardsCompletionConfig completionConfig)
        {
            _featureProvider = featureProvider;
            _completionConfig = completionConfig;
        }

        #region Implementation of ISlotoCardsCompletionVerification

        public bool VerifyBonusRestrictions(int albumId)
        {
            // Проверка на поддержку механики
            if (!IsRewardWithBonusesSupported(albumId)) { return false; };

            // Проверка на активность механики
            if (!IsRewardWithBonusesEnabled()) { return false; };

            return true;
        }

        public bool IsRewardWithBonusesEnabled()
        {
            if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.SlotoCardsSetAlbumCompletionViaBonus))
            {
                Log.Info("The collecting a set or album completion reward via bonus Disabled by Segment.");
                return false;
            }
            return true;
        }

        public bool IsRewardWithBonusesSupported(int albumId)
        {
            // A value of -1 turns the mechanic off for every album before any album rule is
            // checked.
            if (_completionConfig.MinimumSupportedAlbumWithCompletionBonus == RewardWithBonusDisabledCriteria)
            {
                Log.Info("The collecting a set or album completion reward via bonus Disabled by DynamicConfig.");
                return false;
            }

            var isBuged = _completionConfig.AlbumsWithCompletionViaGoods.Contains(albumId);
            // Supported means at or above the minimum and not in the excluded list. For example, a
            // minimum of 5 and a list of [7] give false for album 4, true for album 5 and false
            // for album 7.
            var enabled = albumId >= _completionConfig.MinimumSupportedAlbumWithCompletionBonus && !isBuged;

            if (!enabled)
            {
                Log.Info("The collecting a set or album completion reward via bonus Not Supported.");
            }

            return enabled;
        }

        #endregion
    }
}
