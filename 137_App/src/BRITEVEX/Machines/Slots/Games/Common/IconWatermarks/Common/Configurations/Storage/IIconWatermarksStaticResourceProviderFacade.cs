using BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders;

namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.Configurations.Storage
{
    /// <summary>The facade over the static watermark providers: the one the watermark's configuration names resolves the node.</summary>
    public interface IIconWatermarksStaticResourceProviderFacade : IIconWatermarksResourceProviderFacade
    {
    }
}
