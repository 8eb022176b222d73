/*
 * Loads the album view from the scene index chosen by the current album skin. It builds on the
 * generic ViewProvider, using the lifetime scope that is current at construction.
 */
using BRITEVEX.Viper.Extensions;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.Viper.Extensions.Lifetime;
using BRITEVEX.Viper.Extensions.ViewProvider;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    internal class AlbumViewProvider : ViewProvider<IAlbumView, AlbumView>, IAlbumViewProvider
    {
        private readonly IAlbumSkin _skin;

        public AlbumViewProvider(ICurrentLifetimeScopeProvider scopeProvider, IAlbumSkin skin)
        : base(scopeProvider.CurrentScope)
        {
            _skin = skin;
        }

        public Task<IAlbumView> GetSetViewAsync(ContainerNode container = null, CancellationToken cancellationToken = default)
        {
            // The skin's scene index is read on each call, and the container and token are passed
            // on unchanged, null and default included.
            var sceneIndex = _skin.AlbumSceneIndex;
            return GetViewAsync(container, cancellationToken, sceneIndex);
        }
    }
}
