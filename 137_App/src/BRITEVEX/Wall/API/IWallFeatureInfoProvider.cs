using System.Threading.Tasks;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.Wall.API
{
    /// <summary>
    /// A feature's items as the clan wall shows them in its posts (041's mascot items): the item of the id, with its
    /// name and view.
    /// </summary>
    public interface IWallFeatureInfoProvider
    {
        /// <summary>Whether the provider gives the items of the feature (and the feature is on for the player).</summary>
        bool CanProvide(GameFeatureString featureString);

        Task<IWallFeatureInfoModel> Provide(string modelItemId);
    }
}
