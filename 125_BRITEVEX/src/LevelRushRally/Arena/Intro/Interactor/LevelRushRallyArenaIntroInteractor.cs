/*
 * Exposes the stored current challenge for the arena intro; the property reads the storage on each
 * access, so nothing is cached here.
 */
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.Arena.Intro.Interactor
{
    public class LevelRushRallyArenaIntroInteractor : ILevelRushRallyArenaIntroInteractor
    {
        private readonly ILevelRushRallyChallengeStorage _storage;

        public LevelRushRallyArenaIntroInteractor(ILevelRushRallyChallengeStorage storage)
        {
            _storage = storage;
        }
        
        public LevelRushRallyChallengeState CurrentChallenge => _storage.CurrentChallenge.Value;
    }
}
