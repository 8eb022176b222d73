/*
 * Reports whether error popups may be shown, answering from the shared challenge state storage.
 * Popups are allowed in every navigation state except IN_MINIGAME, which is the value written by
 * the storage mutator's UpdateStateFromContext.
 */
using SF.Common.Interactor;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Common.Storage;

namespace BRITEVEX.ShinyChallenge.Common.Interactor
{
    internal class ShinyChallengeErrorPopupAvailibilityProvider : IShinyChallengeErrorPopupAvailibilityProvider
    {
        private readonly IShinyChallengeStateStorage _shinyChallengeStateStorage;

        public ShinyChallengeErrorPopupAvailibilityProvider(IShinyChallengeStateStorage shinyChallengeStateStorage) {
            _shinyChallengeStateStorage = shinyChallengeStateStorage;
        }

        public bool IsErrorPopupsAvailable()
        {
            return _shinyChallengeStateStorage.NavigationState != ShinyChallengeNavigationState.IN_MINIGAME;
        }
    }
}
