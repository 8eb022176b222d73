/*
 * Immutable snapshot of one album's iteration, state, limits and expiry, built by the gallery
 * builders from server data; every value except the expiry moment is stored as passed.
 */
using System;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumInfo
    {
        public AlbumInfo(
            int id,
            int iteration,
            AlbumInfoState state,
            float milisecondsToClose,
            int uniqueCardsCollected = 0,
            int maxReachedIteration = 0,
            int maxIterationCount = 1,
            bool completed = true,
            IterationStrategyType iterationStrategy = IterationStrategyType.Limited)
        {
            Id = id;
            Iteration = iteration;
            State = state;
            // Remaining time is anchored to the clock at construction, so 90000 yields a UTC
            // moment 90 seconds after creation, and a negative value yields a moment already past.
            ExpireTime = DateTime.UtcNow.AddMilliseconds(milisecondsToClose);
            UniqueCardsCollected = uniqueCardsCollected;
            MaxReachedIteration = maxReachedIteration;
            MaxIterationCount = maxIterationCount;
            Completed = completed;
            IterationStrategy = iterationStrategy;
        }

        public int Id { get; }

        public int Iteration { get; }

        public AlbumInfoState State { get; }

        public DateTime ExpireTime { get; }

        public int UniqueCardsCollected { get; }

        public int MaxReachedIteration { get; }

        public int MaxIterationCount { get; }

        public bool Completed { get; }

        public IterationStrategyType IterationStrategy { get; }

        /// <summary>
        /// True for Limited and for any value other than Unlimited.
        /// </summary>
        public bool HasIterationsLimit => IterationStrategy != IterationStrategyType.Unlimited;
    }
}
