/*
 * Loads info for several albums asynchronously and returns it as a read-only collection of
 * AlbumInfo.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
    public interface ILoadAlbumsInfoCommand
    {
        Task<IReadOnlyCollection<AlbumInfo>> LoadAlbumsInfo();
    }
}
