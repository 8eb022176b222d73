/*
 * Asks the feature provider on every read whether the mascot feature is on: true only if both
 * segment and feature id are enabled, with the id unchecked once the segment fails.
 */
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansMascot.Character.Bootstrap
{
    internal class ClansMascotFeatureVerificator : IClansMascotFeatureVerificator
    {
        private readonly IFeatureProvider _featureProvider;

        public ClansMascotFeatureVerificator(IFeatureProvider featureProvider)
        {
            _featureProvider = featureProvider;
        }

        public bool IsFeatureEnable => _featureProvider.IsSegmentIdEnabled(GameFeature.ClanMascotAbTest_AB_Client)
            && _featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanMascot);
    }
}
