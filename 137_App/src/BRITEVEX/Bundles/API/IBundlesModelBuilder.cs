using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Bundles.API.Model.Dto;

namespace BRITEVEX.Bundles.API
{
    /// <summary>Bundle models from the bundles service's descriptions, their SKU units with their typed data.</summary>
    public interface IBundlesModelBuilder
    {
        Task<BundleModel> BuildBundleModel(BundleDto bundleDto);

        Task<BundleModel[]> BuildBundlesModelList(BundleDto[] bundleDtoList);
    }
}
