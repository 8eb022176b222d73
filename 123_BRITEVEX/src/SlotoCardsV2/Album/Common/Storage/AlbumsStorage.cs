/*
 * Keeps album data in memory per album id: states split by iteration, configs, rewards and
 * external rewards, plus the current album, the known-album list and collection info. Setters
 * write into the dictionaries or fields, and getters read them back, returning null when nothing
 * was stored. AlbumStateIterations holds the per-iteration states for one album and is created
 * when the first state for that album is written.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Storage
{
    public class AlbumsStorage : IAlbumsStorageMutable
    {
        /// <summary>
        /// Maps an album id to its per-iteration states; SetAlbumState creates each entry the first
        /// time it is needed.
        /// </summary>
        private readonly Dictionary<int, AlbumStateIterations> _states;
        private readonly Dictionary<int, AlbumConfig> _configs;
        private readonly Dictionary<int, AlbumReward> _rewards;
        private readonly Dictionary<int, AlbumExternalReward> _externalRewards;

        public AlbumsStorage()
        {
            _states = new Dictionary<int, AlbumStateIterations>();
            _configs = new Dictionary<int, AlbumConfig>();
            _rewards = new Dictionary<int, AlbumReward>();
            _externalRewards = new Dictionary<int, AlbumExternalReward>();
            _knownAlbums = new List<AlbumInfo>();
        }

        #region Implementation of IAlbumsStorage

        public AlbumInfo CurrentAlbum { get; private set; }

        private List<AlbumInfo> _knownAlbums;

        public IReadOnlyCollection<AlbumInfo> KnownAlbums => _knownAlbums;
        public ICollectionInfo CollectionInfo { get; private set; }

        #endregion

        #region Implementation of IAlbumsStorageMutable

        public void SetCurrentAlbum(AlbumInfo albumInfo)
        {
            CurrentAlbum =  albumInfo;
        }

        public void SetKnownAlbums(List<AlbumInfo> albums)
        {
            // Keeps the caller's list reference, not a copy, so later changes to that list show
            // through KnownAlbums and GetAlbumInfo.
            _knownAlbums = albums;
        }
        
        public void SetCollectionInfo(ICollectionInfo collectionInfo)
        {
            CollectionInfo = collectionInfo;
        }

        public AlbumState GetAlbumState(int albumId, int iteration)
        {
            _states.TryGetValue(albumId, out var iterations);
            // Null when the album has no entry or that iteration was never stored.
            return iterations?.GetState(iteration);
        }

        public AlbumConfig GetAlbumConfig(int albumId)
        {
            _configs.TryGetValue(albumId, out var config);
            return config;
        }

        public AlbumReward GetAlbumReward(int albumId)
        {
            _rewards.TryGetValue(albumId, out var reward);
            return reward;
        }

        public AlbumExternalReward GetAlbumExternalReward(int albumId)
        {
            _externalRewards.TryGetValue(albumId, out var reward);
            return reward;
        }

        /// <summary>
        /// With allowMerge, an existing state for the same album and iteration is updated in place
        /// through Update and stays the same object. Otherwise, or when no such state exists, the
        /// given state replaces or adds the entry. Example: album 5 already has iteration 2 and
        /// merge is true, so the existing state is updated; iteration 3 is absent, so the state is
        /// stored as a new entry.
        /// </summary>
        public void SetAlbumState(int albumId, int iteration, AlbumState state, bool allowMerge = false)
        {
            if (allowMerge)
            {
                if (_states.TryGetValue(albumId, out var albumStates))
                {
                    if (albumStates.HasIteration(iteration))
                    {
                        albumStates.GetState(iteration).Update(state);
                        return;
                    }
                }
            }
            
            // Creates the album's iteration container on the first write, so SetState below always
            // has a target.
            if (!_states.ContainsKey(albumId))
            {
                _states[albumId] = new AlbumStateIterations();
            }

            _states[albumId].SetState(iteration, state);
        }

        public void SetAlbumConfig(int albumId, AlbumConfig config)
        {
            _configs[albumId] = config;
        }

        public void SetAlbumReward(int albumId, AlbumReward reward)
        {
            _rewards[albumId] = reward;
        }

        public void SetAlbumExternalReward(int albumId, AlbumExternalReward reward)
        {
            _externalRewards[albumId] = reward;
        }

        public AlbumInfo GetAlbumInfo(int albumId)
        {
            // Linear search of the known list; returns the first album with that id, or null if
            // none matches.
            return _knownAlbums.FirstOrDefault(a => a.Id == albumId);
        }

        #endregion
    }

    public class AlbumStateIterations
    {
        private readonly Dictionary<int, AlbumState> _iterations;

        public AlbumStateIterations()
        {
            _iterations = new Dictionary<int, AlbumState>();
        }

        public bool HasIteration(int iteration)
        {
            return _iterations.ContainsKey(iteration);
        }
        
        public AlbumState GetState(int iteration)
        {
            _iterations.TryGetValue(iteration, out var state);
            return state;
        }

        /// <summary>
        /// Overwrites an existing iteration or adds a new one; the effect is the same as a plain
        /// indexer assignment.
        /// </summary>
        public void SetState(int iteration, AlbumState state)
        {
            if (_iterations.ContainsKey(iteration))
            {
                _iterations[iteration] = state;
                return;
            }
            
            _iterations.Add(iteration, state);
        }
    }
}
