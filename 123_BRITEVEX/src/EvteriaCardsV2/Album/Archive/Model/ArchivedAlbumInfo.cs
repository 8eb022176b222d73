/*
 * Immutable data carriers for archive screens. ArchivedAlbumInfo holds one album's archived
 * iterations, its current iteration number, an active-iteration flag and an iteration-limit flag.
 * ArchivedAlbumIterationInfo holds one iteration's album id, number, cover URL and completion
 * flag, all fixed at construction.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoCardsV2.Album.Archive.Model
{
    public class ArchivedAlbumInfo
    {
        public ArchivedAlbumInfo(int albumId, int currentIteration, IEnumerable<ArchivedAlbumIterationInfo> iterations, bool hasActiveIteration, bool hasIterationsLimit)
        {
            AlbumId = albumId;
            CurrentIteration = currentIteration;
            Iterations = iterations;
            HasActiveIteration = hasActiveIteration;
            HasIterationsLimit = hasIterationsLimit;
        }

        public int AlbumId { get; }

        public int CurrentIteration { get; }

        /// <summary>
        /// The provider fills this already sorted by iteration number. The presenters read its
        /// first element to decide whether progress is shown.
        /// </summary>
        public IEnumerable<ArchivedAlbumIterationInfo> Iterations { get; }
        
        public bool HasActiveIteration { get; }

        public bool HasIterationsLimit { get; }
    }

    public class ArchivedAlbumIterationInfo
    {
        public ArchivedAlbumIterationInfo(int albumId, int iteration, string coverUrl, bool completed)
        {
            AlbumId = albumId;
            Iteration = iteration;
            CoverUrl = coverUrl;
            Completed = completed;
        }

        public int AlbumId { get; }

        public int Iteration { get; }

        public string CoverUrl { get; }

        public bool Completed { get; }
    }
}
