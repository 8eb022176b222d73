/*
 * Reports whether the regular album is archived by reading the flag straight from the shared shiny
 * challenge state storage on every access; it caches nothing and holds no state of its own.
 */
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Header.Common.Interactor
{
    internal class ShinyChallengeHeaderInteractor : IShinyChallengeHeaderInteractor
    {
        private readonly IShinyChallengeStateStorage _stateStorage;

        public ShinyChallengeHeaderInteractor(IShinyChallengeStateStorage stateStorage)
        {
            _stateStorage = stateStorage;
        }

        public bool IsRegularAlbumArchived => _stateStorage.IsRegularAlbumArchived;
    }
}
