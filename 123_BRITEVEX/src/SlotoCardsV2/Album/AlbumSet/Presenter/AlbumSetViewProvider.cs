/*
 * Supplies the album set view by delegating to the generic ViewProvider base. The base is built
 * with the lifetime scope that is current when this provider is constructed, not when a view is
 * requested. GetSetViewAsync passes its optional container and cancellation token to GetViewAsync
 * unchanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.Viper.Extensions.Lifetime;
using Autofac;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.Abstraction;
using BRITEVEX.SlotoCardsV2.Album.AlbumSet.View.AlbumSetView;
using BRITEVEX.SlotoCardsV2.Album.Root.Presenter;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter
{
    internal class AlbumSetViewProvider : ViewProvider<IAlbumSetView, AlbumSetView>, IAlbumSetViewProvider
    {

        public AlbumSetViewProvider(ICurrentLifetimeScopeProvider scopeProvider) : base(scopeProvider.CurrentScope) { }

        public Task<IAlbumSetView> GetSetViewAsync(ContainerNode container = null,
            CancellationToken cancellationToken = default)
        {
            return GetViewAsync(container, cancellationToken);
        }
    }
}
