/*
 * Holds plain data for the archive views. There are wrappers for a list of albums and for a list
 * of iterations, an album entry with its iterations and a click event, and an unchanging
 * per-iteration record that ArchivedAlbumItemView.SetData reads. All values are set in
 * constructors and exposed through get-only properties.
 */
using System;
using System.Collections.Generic;
using SF.Common.UI.ModelView;
using BRITEVEX.SlotoCardsV2.Album.Archive.Model;

namespace  BRITEVEX.SlotoCardsV2.Album.Archive.View
{
    public class ArchivedAlbumIterationsViewData
    {
        public ArchivedAlbumIterationsViewData(WrappedListModel<ArchivedIterationViewData> iterations)
        {
            Iterations = iterations;
        }

        /// <summary>
        /// The item view reads this as a sequence and shows at most three entries.
        /// </summary>
        public WrappedListModel<ArchivedIterationViewData> Iterations { get; }
    }

    public class ArchivedAlbumsData
    {
        public ArchivedAlbumsData(WrappedListModel<ArchivedAlbumViewData> albums)
        {
            Albums = albums;
        }

        public WrappedListModel<ArchivedAlbumViewData> Albums { get; }
    }

    public class ArchivedAlbumViewData
    {
        /// <summary>
        /// Starts with an empty handler, so RaiseClick works with no subscriber.
        /// </summary>
        public event Action<int> Clicked = a => { };

        public ArchivedAlbumViewData(ArchivedAlbumInfo model, List<ArchivedIterationViewData> iterations, bool hasActiveIteration)
        {
            HasActiveIteration = hasActiveIteration;
            Iterations = iterations;
            Model = model;
        }

        public ArchivedAlbumInfo Model { get; }
        /// <summary>
        /// Reads through Model, so it needs a non-null model.
        /// </summary>
        public int AlbumId => Model.AlbumId;
        public List<ArchivedIterationViewData> Iterations { get; }
        public bool HasActiveIteration { get; }

        /// <summary>
        /// The id comes from the caller and is not checked against AlbumId.
        /// </summary>
        public void RaiseClick(int albumId)
        {
            Clicked(albumId);
        }
    }

    public class ArchivedIterationViewData
    {
        public ArchivedIterationViewData(
            int albumId,
            int iteration,
            string coverUrl,
            bool showCompleted,
            CompletionProgressState completionProgressState,
            string completionProgressStr = null)
        {
            AlbumId = albumId;
            CoverUrl = coverUrl;
            Iteration = iteration;
            ShowCompleted = showCompleted;
            CompletionProgressState = completionProgressState;
            // This text is shown only when CompletionProgressState is not None. Otherwise it can
            // stay null.
            CompletionProgressStr = completionProgressStr;
        }

        public int AlbumId { get; }
        public int Iteration { get; }
        public string CoverUrl { get; }
        public bool ShowCompleted { get; }
        /// <summary>
        /// None hides the recompletion badge. ChangeToComplete and the other values choose which
        /// text state is shown.
        /// </summary>
        public CompletionProgressState CompletionProgressState { get; }
        public string CompletionProgressStr { get; }
    }
}
