/*
 * Converts a feature type between its text form and the FeaturesType value, in both directions.
 */
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.Machines.Networking.Model
{
    public interface IFeatureTypeConverter
    {
        FeaturesType ConvertToFeaturesType(string textType);
        string ConvertToTextType(FeaturesType featuresType);
    }
}
