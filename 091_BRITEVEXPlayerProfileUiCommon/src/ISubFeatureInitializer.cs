/*
 * Prepares one profile sub-feature from its short model under a cancellation token, reports
 * success as a bool, and exposes whether all its assets are loaded.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.PlayerProfile.UiCommon.Model;

namespace BRITEVEX.PlayerProfile.UiCommon
{
    public interface ISubFeatureInitializer
    {
        PlayerProfileFeatureType FeatureName { get; }
        bool AllAssetsLoaded { get; }

        Task<bool> Initialize(PlayerProfileFeatureShortModelBase model, CancellationToken token);
    }
}
