/*
 * Watermark resource provider that adds per-key resource checks and per-key watermark updates.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation {
    public interface IIconWatermarksAnimationResourceProvider :
        IIconWatermarksResourceProvider {
        bool HasResources(string watermarkKey);
        void UpdateWatermarks(string watermarkKey);
    }
}
