/*
 * The album background view loads the cover, primary and secondary images from URLs, and each load
 * can be awaited.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public interface IAlbumBgView
    {
        Task<Unit> SetCover(string coverUrl);
        Task<Unit> SetPrimaryBg(string bgUrl);
        Task<Unit> SetSecondaryBg(string bgUrl);
    }
}
