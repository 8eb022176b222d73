/*
 * Supplies the album set view asynchronously, with an optional container node and cancellation;
 * the container defaults to null and the token to its default value.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.Album.View;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    internal interface IAlbumSetViewProvider
    {
        Task<IAlbumSetView> GetSetViewAsync(ContainerNode container = null, CancellationToken cancellationToken = default);
    }
}
