// Stand-in for the framework's feature unlock contract (BRITEVEX.Contracts.Segments.IUnlockFeatureChecker): the level
// at which each feature unlocks for the player; 131's UnlockFeaturesService implements it.
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Contracts.Segments
{
    public interface IUnlockFeatureChecker
    {
        /// <summary>Whether the player's level has reached the feature's unlock level.</summary>
        bool IsFeatureUnlock(GameFeature id);

        long GetUnlockLevel(GameFeature id);

        /// <summary>The feature whose "unlocked" popup is due at this level, or GameFeature.Unknown.</summary>
        GameFeature GetUnlockFeatureToShow(int level);
    }
}
