/*
 * Resource facade that can also say whether a key has animation resources and refresh them by key.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Animation.Facade {
    public interface IIconWatermarksAnimationResourceProvidersFacade :
        IIconWatermarksResourceProviderFacade {
        bool HasResources(string watermarkKey);
        void UpdateResource(string watermarkKey);
    }
}
