using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Common.Loader
{
    /// <summary>
    /// Loads shared dynamic assets once across all mini games, with the first non-empty content
    /// winning per key.
    /// </summary>
    internal interface IElevatorMiniGameGenericAssetsLoader
    {
        /// <summary>
        /// Load all dynamic assets that starts with mini game prefix from smc asset.
        /// Dynamic asset keys that exists for all mini games (which starts with asset keys println)
        /// V1: progress_counter
        /// V2: context, description, feature_desc, rules
        /// It means if some key was processed in one mini game content, it will not be processed again in other mini game content.
        /// But processed might be other mini game's content for this key:
        /// If dynamic asset's content is empty for left_header key in snow content, but there is dynamic asset for fish content,
        /// then next mini game content which will be processed for left_header asset - fish content.
        /// </summary>
        Task<bool> LoadDynamicAssetsGeneric();

        /// <summary>
        /// Waits for all mini games assets to load.
        /// </summary>
        Task<bool> WhenAllLoaded();
    }
}
