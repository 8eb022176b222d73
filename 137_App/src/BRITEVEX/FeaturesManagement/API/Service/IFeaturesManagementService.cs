using System;
using System.Threading.Tasks;
using BRITEVEX.FeaturesManagement.API.Model;

namespace BRITEVEX.FeaturesManagement.API.Service
{
    /// <summary>Which features are active for the player: read from the server, and updated when the server pushes a new list.</summary>
    public interface IFeaturesManagementService : IDisposable
    {
        /// <summary>Raised with the new list when the server pushes one.</summary>
        event Action<FeaturesModel> FeaturesStateChanged;

        /// <summary>Reads the active features from the server and keeps them.</summary>
        Task<FeaturesModel> UpdateFeatures();

        bool IsFeatureEnabled(GameFeatureModel featureModel);
    }
}
