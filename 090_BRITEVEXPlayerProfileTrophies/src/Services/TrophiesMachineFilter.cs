using BRITEVEX.Games.API.Games;

namespace BRITEVEX.PlayerProfile.Trophies.Services
{
    /// <summary>
    /// Decides whether a machine can be shown as eligible for trophies.
    /// </summary>
    public class TrophiesMachineFilter : ITrophiesMachineFilter
    {
        private readonly IGamesProvider _gamesRepository;

        public TrophiesMachineFilter(IGamesProvider gamesRepository)
        {
            _gamesRepository = gamesRepository;
        }
        
        /// <summary>
        /// Returns false for an unknown id, an adventure room, a Evteria club game or a locked
        /// game; true otherwise.
        /// </summary>
        public bool IsAvailable(int machineId)
        {
            var game = _gamesRepository.GamesRepository.GetById(machineId);

            if (game == null)
                return false;
            
            if (game.IsAdventureRoom)
                return false;

            if (game.IsEvteriaClub)
                return false;

            return !game.IsLocked;
        }
    }
}
