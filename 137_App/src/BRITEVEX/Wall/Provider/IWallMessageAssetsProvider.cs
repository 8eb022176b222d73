// The named text assets of a wall post's asset id.
using System.Threading.Tasks;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Dto;

namespace BRITEVEX.Wall.Provider
{
    public interface IWallMessageAssetsProvider
    {
        Task<WallMessageAssetsModel> PrepareAssets(GettingWallMessageDto messageDto, string[] assetsNames,
            bool addDefaultAssets = false);
    }
}
