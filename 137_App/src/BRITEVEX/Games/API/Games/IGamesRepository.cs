using System;
using System.Collections.Generic;
using BRITEVEX.Games.API.Model;

namespace BRITEVEX.Games.API.Games
{
    /// <summary>The games the lobby lists, by machine type, with their badges.</summary>
    public interface IGamesRepository
    {
        /// <summary>The game of the id (null when there is none).</summary>
        GameModel GetById(int id);

        /// <summary>Every game of every type, each once.</summary>
        IEnumerable<GameModel> All { get; }

        IEnumerable<GameModel> GetGameModelsByType(string type);

        /// <summary>Whether every id has its game (125/Adventures refreshes its machines when one is missing).</summary>
        bool IsAllMachineIdsAvailable(int[] ids);

        /// <summary>The games the level unlocks (each once).</summary>
        IEnumerable<GameModel> FindByUnlockLevel(int level);

        /// <summary>Replaces the games of the type with these machines.</summary>
        void UpdateMachinesByType(MachineModel[] machines, string type);

        /// <summary>Marks the machines of the SlotoHeroes feature (125/SlotoHeroes's lobby labels); the others lose the mark.</summary>
        void UpdateSlotoHeroesLabels(List<int> machines);

        /// <summary>Sets the badges: (machine id, badge type) pairs; games left out lose their badge.</summary>
        void UpdateBadges(List<Tuple<int, string>> badges);
    }
}
