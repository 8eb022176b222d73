/*
 * Contract pairing a settable asset-loaded flag with a read-only availability check.
 */
namespace BRITEVEX.StaticAssetsLoadingSettings {
    public interface IInnerCircleAvailableSettings {
        bool AssetsLoaded { get; set; }

        bool IsAvailable { get; }
    }
}
