namespace BRITEVEX.Bundles.API
{
    using System.Threading.Tasks;
    using BRITEVEX.Bundles.API.Model.Dto;

    /// <summary>
    /// Fetches bundles by their ids in a single call.
    /// </summary>
    public interface IBundlesApi
    {
        Task<BundleDto[]> GetBundlesList(string[] bundleIds);
    }
}
