/*
 * Holds one delayed feature as public fields filled by the constructor. Only the type and mode id
 * are required; the amount, initial win and zone default to 0.
 */
namespace BRITEVEX.Machines.Games.Game480.Slot.MultiFeature
{
    public class DelayedFeatureDto
    {
        public DelayedFeatureType Type;

        public int FeatureModeId;

        public int FeatureAmount;

        public double FeatureInitialWin;

        /// <summary>
        /// The features queue panel sorts by this value to choose each feature's slot.
        /// </summary>
        public int GameZoneIndex;

        public DelayedFeatureDto(
            DelayedFeatureType type, 
            int featureModeId, 
            int featureAmount = 0, 
            double featureInitialWin = 0,
            int gameZoneIndex = 0)
        {
            Type = type;
            FeatureModeId = featureModeId;
            FeatureAmount = featureAmount;
            FeatureInitialWin = featureInitialWin;
            GameZoneIndex = gameZoneIndex;
        }
    }
}
