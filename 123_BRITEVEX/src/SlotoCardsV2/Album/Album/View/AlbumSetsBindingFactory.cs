/*
 * Builds the binding that turns album set list data into views. AlbumSetViewData items map to
 * AlbumSetItemContainerView, and MarginSize items map to AlbumSetItemMargin, each with its own
 * view factory. Container views are also requested up front.
 */
using System;
using Monosyne;
using Monosyne.MVC;
using Monosyne.Scene.V3;
using SF.Common.UI.ModelView;

namespace BRITEVEX.SlotoCardsV2.Album.Album.View
{
    public class AlbumSetsBindingFactory : IAlbumSetsBindingFactory
    {
        private readonly SF.Common.View.IUIFactory _uiFactory;

        public AlbumSetsBindingFactory(SF.Common.View.IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// Both callbacks are optional and may be null.
        /// </summary>
        public DataViewBinding CreateBinding (
            Game game,
            int cacheCount,
            Action<AlbumSetItemContainerView> onItemViewCreated = null,
            Action<AlbumSetItemContainerView> onItemViewDestroying = null)
        {
            var b = new DataViewResizableBindingEx();

            b.Bind<AlbumSetViewData, AlbumSetItemContainerView>();
            // The UI factory makes each container view, which is then passed to onItemViewCreated
            // and subscribed to onItemViewDestroying before it is returned.
            b.RegisterViewFactory(
                () =>
                {
                    var i = _uiFactory.Create<AlbumSetItemContainerView>();

                    onItemViewCreated?.Invoke(i);

                    if (onItemViewDestroying != null)
                        i.OnDestroy += onItemViewDestroying;

                    return i;
                }
            );

            b.Bind<AlbumSetItemMargin.MarginSize, AlbumSetItemMargin>();
            b.RegisterViewFactory(
                () =>
                    new AlbumSetItemMargin(new ContainerNode(game, 0), null)
            );

            // Requests cacheCount container views in advance. Margins are not cached in advance.
            b.PreCacheItem<AlbumSetItemContainerView>(cacheCount);

            return b;
        }
    }
}
