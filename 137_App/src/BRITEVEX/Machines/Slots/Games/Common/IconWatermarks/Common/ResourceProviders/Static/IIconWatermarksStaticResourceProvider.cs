namespace BRITEVEX.Machines.Slots.Games.Common.IconWatermarks.Common.ResourceProviders.Static
{
    /// <summary>A provider of static (not animated) icon watermarks, picked by the facade by its Type.</summary>
    public interface IIconWatermarksStaticResourceProvider : IIconWatermarksResourceProvider
    {
    }
}
