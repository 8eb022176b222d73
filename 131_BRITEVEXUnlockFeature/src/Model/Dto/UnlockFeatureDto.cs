/*
 * Server record of one feature: its id, name and unlock level.
 */
namespace BRITEVEX.UnlockFeature.Model.Dto
{
    public class UnlockFeatureDto
    {
        public int featureId;
        public string featureName;
        public long unlockLevelId;
    }
}
