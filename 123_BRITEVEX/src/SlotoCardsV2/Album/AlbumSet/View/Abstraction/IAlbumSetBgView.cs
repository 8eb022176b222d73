/*
 * The set background view loads a background image from a URL, and the load can be awaited.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction
{
    public interface IAlbumSetBgView
    {
        Task<Unit> SetBackgroung(string bgUrl);
    }
}
