/*
 * Archive popup that lists past albums in a table node and raises AlbumClicked with the clicked
 * album's view data. InitializeView gives the table its data, and each item view's click reaches
 * the popup through the binding.
 */
using System;
using ContentSystem.Scenes;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Album.Archive.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Archive.View;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Interactor
{
    /// <summary>
    /// The archive popup: the player's past albums in a table (one item view an album), a click on one passed on.
    /// </summary>
    [SceneResource("SlotoCardsVer2/AlbumMenu/Archive/sceneArchivePupup@.object", ScreenConstructor.BaseUi)]
    public class ArchivedAlbumSelectionView : PopupV3<Unit>, IArchivedAlbumSelectionView
    {
        private readonly TableNode _table;

        /// <summary>
        /// Starts with a no-op handler, so OnItemClicked can raise it without a null check.
        /// </summary>
        public event Action<ArchivedAlbumViewData> AlbumClicked = album => { };

        public ArchivedAlbumSelectionView(ContainerNode node, IHierarchicContentManager contentManager,
            IArchivedAlbumsBindingFactory bindingFactory)
            : base(node, contentManager)
        {
            // The binding gets both a subscribe action and an unsubscribe action, so each item
            // view the table binds is wired to OnItemClicked and can be unwired again.
            var binding = bindingFactory.CreateBinding(
                item => item.Clicked += OnItemClicked,
                item => item.Clicked -= OnItemClicked);
            _table = new TableNode(Game, binding);
            AddChild(_table);
        }

        public void InitializeView(ArchivedAlbumsData viewData)
        {
            // Assigning the albums as the data model lets the table build its items through the
            // binding.
            _table.DataModel = viewData.Albums;
        }

        private void OnItemClicked(ArchivedAlbumViewData album) => AlbumClicked(album);
    }
}
