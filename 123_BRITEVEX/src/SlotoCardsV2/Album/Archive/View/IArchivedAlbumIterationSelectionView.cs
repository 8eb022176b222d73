/*
 * A cancellable content view that lists an archived album's iterations: it is initialized with
 * iteration view data and raises a click that carries the chosen iteration's data.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    public interface IArchivedAlbumIterationSelectionView : IContentViewWithResult<Unit, AbstractNode>, ICancellable
    {
        event Action<ArchivedIterationViewData> AlbumIterationClicked;
        void InitializeView(ArchivedAlbumIterationsViewData viewData);
    }
}
