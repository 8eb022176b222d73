/*
 * Holds an album's config and set states and indexes every card by id across all sets. Update
 * merges a newer AlbumState into the existing set and card objects and raises StateUpdated only
 * when something changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Model
{
    public class AlbumState
    {
        /// <summary>
        /// The empty default handler lets StateUpdated be invoked without a null check.
        /// </summary>
        public event Action<AlbumState> StateUpdated = a => { };
        private readonly Dictionary<int, CardState> _cardsMap;

        public AlbumState(AlbumConfig config, IEnumerable<SetState> sets, int iteration)
        {
            Config = config;
            Sets = sets;
            // Card ids must be unique across all sets, because ToDictionary throws on a duplicate
            // key.
            _cardsMap = Sets.SelectMany(s => s.Cards).ToDictionary(c => c.Id, c => c);
            Iteration = iteration;
        }

        public AlbumConfig Config { get; }
        public IEnumerable<SetState> Sets { get; }
        public IEnumerable<CardState> Cards => _cardsMap.Values;
        public int Id => Config.Id;
        public int Iteration { get; }

        public bool HasCard(int id)
        {
            return _cardsMap.ContainsKey(id);
        }

        public CardState GetCard(int id)
        {
            // Throws KeyNotFoundException for an unknown id, so call HasCard first when the id may
            // be absent.
            return _cardsMap[id];
        }

        private SetState GetSet(int id)
        {
            return Sets.FirstOrDefault(set => set.Id == id);
        }

        public void Update(AlbumState newAlbumState)
        {
            var isUpdated = false;
            foreach (var setState in Sets)
            {
                // The new state must contain every set of this one. Otherwise GetSet returns null,
                // and SetState.Update reads it without a check.
                var otherSet = newAlbumState.GetSet(setState.Id);
                // The Update call sits on the left of || so it runs for every set, even after an
                // earlier set reported a change.
                isUpdated = setState.Update(otherSet) || isUpdated;
            }
            if (isUpdated)
            {
                StateUpdated(this);
            }
        }
    }
}
