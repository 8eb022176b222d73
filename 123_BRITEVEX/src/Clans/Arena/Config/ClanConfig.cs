/*
 * Exposes clan settings: each feature flag is read from the feature provider on every property
 * access, so values are never cached here, while the assets id is read once from dynamic config
 * when the object is built.
 */
using DynamicConfig;
using Monosyne;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Clans.Arena.Config
{
    public class ClanConfig : IClanConfig
    {
        /// <summary>
        /// A new Size of 75 by 75 is built on each read.
        /// </summary>
        public Size DefaultAvatarSize => new Size(75, 75);

        public string ClansAssetsId { get; }

        private readonly IFeatureProvider _featureProvider;

        public bool IsFeatureClansEnabled
        {
            get { return _featureProvider.IsSegmentIdEnabled(GameFeature.Clans); }
        }
        
        /// <summary>
        /// Virtual so a subclass can override this check.
        /// </summary>
        public virtual bool IsUnsuitableClientVersion
        {
            get { return _featureProvider.IsSegmentIdEnabled(GameFeature.ClanClientUpdateRequired); }
        }

        public bool IsClanWidgetWithMessagesCounter
        {
            get { return _featureProvider.IsSegmentIdEnabled(GameFeature.ClansWallMessageCounter); }
        }

        public bool IsFeatureClansMascotEnabled
        {
            get { return _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot); }
        }

        public ClanConfig(IDynamicConfig dynamicConfig, IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
            ClansAssetsId = dynamicConfig.Get<string>("clans:logo_assets_id");
        }
    }
}
