/*
 * Tells whether stickers are enabled and asynchronously loads the sticker image models that can be
 * used.
 */
using System.Threading.Tasks;
using BRITEVEX.Wall.Model.Stickers;

namespace BRITEVEX.Wall.Config
{
    public interface IWallStickersConfigProvider
    {
        bool IsStickersEnabled { get; }
        Task<WallStickerImageModel[]> GetAvailableStickersAssetsIds();
    }
}
