/*
 * Asynchronously loads the state of one set and the shiny info; the set call takes the set id
 * before the album id.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.Loading.Common
{
    internal interface ISetCompletedAlbumInfoLoader
    {
        Task<SetState> LoadSetState(int setId, int albumId, int iteration);
        Task<ShinyInfo> LoadShinyInfo();
    }
}
