/*
 * Builds the data-to-view binding for the archive album list. ArchivedAlbumViewData items are
 * shown by ArchivedAlbumItemContainerView, and twelve of those views are precached. Each view is
 * created through the UI factory, with optional callbacks for creation and destruction.
 */
using System;
using Monosyne.MVC;
using BRITEVEX.Utils;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;
using SF.Common.UI.ModelView;
using SF.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Presenter
{    
    public class ArchivedAlbumsBindingFactory : IArchivedAlbumsBindingFactory
    {
        private readonly IUIFactory _uiFactory;

        public ArchivedAlbumsBindingFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public DataViewBinding CreateBinding(
            Action<IArchivedAlbumItemView> onItemViewCreated = null,
            Action<IArchivedAlbumItemView> onItemViewDestroying = null)
        {
            const int numberOfItemsToPrecache = 12;

            var bindingMap = new DataViewBindingEx();
            bindingMap.Bind<ArchivedAlbumViewData, ArchivedAlbumItemContainerView>();
            bindingMap.PreCacheItem<ArchivedAlbumItemContainerView>(numberOfItemsToPrecache);

            // The created callback runs before the view is returned. The destroying callback is
            // attached to OnDestroy only when one is given.
            bindingMap.RegisterViewFactory<ArchivedAlbumItemContainerView>(() =>
            {
                var view = _uiFactory.Create<ArchivedAlbumItemContainerView>();
                onItemViewCreated?.Invoke(view);
                if (onItemViewDestroying != null)
                {
                    view.OnDestroy += onItemViewDestroying;
                }

                return view;
            });

            return bindingMap;
        }
    }
}
