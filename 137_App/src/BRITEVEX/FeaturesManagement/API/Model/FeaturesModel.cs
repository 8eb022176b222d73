using System.Collections.Generic;

namespace BRITEVEX.FeaturesManagement.API.Model
{
    /// <summary>The features active for the player; Empty when the server gave none that could be used.</summary>
    public class FeaturesModel
    {
        public static readonly FeaturesModel Empty = new FeaturesModel(new List<GameFeatureModel>());

        public FeaturesModel(IReadOnlyList<GameFeatureModel> allFeatures)
        {
            AllFeatures = allFeatures;
        }

        public IReadOnlyList<GameFeatureModel> AllFeatures { get; }
    }
}
