using BRITEVEX.Viper;

namespace BRITEVEX.ClansMascot.Character.Root
{
    /// <summary>
    /// Storage for ClansMascot feature which can be show as extended view.
    /// Should be singleton.
    /// </summary>
    internal interface IClansMascotFeatureStorage
    {
        /// <summary>
        /// presentationId keys the feature, and reusing an ID stores a different root under it.
        /// </summary>
        void SetFeature(string presentationId, PresentationRoot feature);
        /// <summary>
        /// Looks up the root stored under presentationId.
        /// </summary>
        PresentationRoot GetFeature(string presentationId);
        /// <summary>
        /// Call when the extended view closes so the root is not held any longer.
        /// </summary>
        void RemoveFeature(string presentationId);
    }
}
