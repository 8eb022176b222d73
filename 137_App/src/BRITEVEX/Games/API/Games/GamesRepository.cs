/*
 * Keeps the games built from machine lists, indexed both by machine type and by game id, and
 * re-applies the stored badges and SlotoHeroes marks whenever a list arrives or the marks are
 * replaced. Every read and write takes one lock, so lists can be stored from any thread. Entries
 * in the id index are overwritten but never removed, so a game dropped from its list is still
 * returned by GetById and All.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Games
{
    /// <summary>
    /// The games of each machine type, as the machines service last gave them. A game listed under several types is
    /// found by id in the type updated last. Thread-safe: lists are fetched off the game thread.
    /// </summary>
    public class GamesRepository : IGamesRepository
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, GameModel[]> _gamesByType = new Dictionary<string, GameModel[]>();
        private readonly Dictionary<int, GameModel> _gamesById = new Dictionary<int, GameModel>();
        private Dictionary<int, string> _badges = new Dictionary<int, string>();
        private HashSet<int> _slotoHeroesMachines = new HashSet<int>();

        public GameModel GetById(int id)
        {
            lock (_lock)
                return _gamesById.TryGetValue(id, out var game) ? game : null;
        }

        /// <summary>
        /// Calls GetById once per id, taking the lock each time; an empty array gives true.
        /// </summary>
        public bool IsAllMachineIdsAvailable(int[] ids) => ids.All(id => GetById(id) != null);

        /// <summary>
        /// Filters a copied snapshot from All, so the filter runs outside the lock.
        /// </summary>
        public IEnumerable<GameModel> FindByUnlockLevel(int level) => All.Where(game => game.UnlockLevel == level);

        public IEnumerable<GameModel> All
        {
            get
            {
                lock (_lock)
                    return _gamesById.Values.ToArray();
            }
        }

        public IEnumerable<GameModel> GetGameModelsByType(string type)
        {
            // Returns the stored array itself, not a copy; an unknown type gives an empty array.
            lock (_lock)
                return _gamesByType.TryGetValue(type, out var games) ? games : new GameModel[0];
        }

        public void UpdateMachinesByType(MachineModel[] machines, string type)
        {
            lock (_lock)
            {
                var games = machines.Select(m => new GameModel(m, type)).ToArray();
                foreach (var game in games)
                {
                    // Games from a list that arrives later still get the badges and marks set
                    // earlier, because both are kept apart from the games.
                    game.Badge = _badges.TryGetValue(game.GameId, out var badge) ? badge : null;
                    _gamesById[game.GameId] = game;
                    game.IsSlotoHeroes = _slotoHeroesMachines.Contains(game.GameId);
                }
                _gamesByType[type] = games;
            }
        }

        public void UpdateSlotoHeroesLabels(List<int> machines)
        {
            lock (_lock)
            {
                _slotoHeroesMachines = new HashSet<int>(machines);
                foreach (var game in _gamesById.Values)
                    game.IsSlotoHeroes = _slotoHeroesMachines.Contains(game.GameId);
            }
        }

        public void UpdateBadges(List<Tuple<int, string>> badges)
        {
            lock (_lock)
            {
                // A duplicate id keeps its last pair: [(5,"new"),(5,"hot")] gives 5 → "hot".
                _badges = badges.GroupBy(b => b.Item1).ToDictionary(g => g.Key, g => g.Last().Item2);
                foreach (var game in _gamesById.Values)
                    game.Badge = _badges.TryGetValue(game.GameId, out var badge) ? badge : null;
            }
        }
    }
}
