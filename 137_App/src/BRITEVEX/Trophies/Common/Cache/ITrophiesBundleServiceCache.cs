using BRITEVEX.Bundles.API;

namespace BRITEVEX.Trophies.Common.Cache
{
    /// <summary>
    /// The bundles service seen through the trophies' cache: a bundle once fetched is answered again without asking.
    /// </summary>
    public interface ITrophiesBundleServiceCache : IBundlesService
    {
    }
}
