/*
 * Gives the challenge screen the album data from the state storage and the hero mini-game data
 * from the hero game info storage. Every hero accessor has a fallback when no model is stored:
 * DateTime.MinValue for the cooldown, -1 for the id and an empty string for the type. The mini
 * game counts as unavailable without a model.
 */
using System;
using Core.Utils;
using BRITEVEX.HeroGameCore.Api.Model;
using BRITEVEX.ShinyChallenge.Common.Storage;
using BRITEVEX.ShinyChallenge.Timer.Presenter;

namespace BRITEVEX.ShinyChallenge.Challenge.Interactor
{
    internal class ShinyChallengeInteractor : IShinyChallengeInteractor
    {
        #region Private Fields

        private readonly IShinyChallengeStateStorage _stateStorage;

        private readonly IShinyChallengeHeroGameInfoStorage _heroGameInfoStorage;

        #endregion

        #region Constructor

        public ShinyChallengeInteractor(IShinyChallengeStateStorage stateStorage,
            IShinyChallengeHeroGameInfoStorage heroGameInfoStorage)
        {
            _stateStorage = stateStorage;
            _heroGameInfoStorage = heroGameInfoStorage;
        }

        #endregion

        #region Public Methods

        public int AlbumId => _stateStorage.ShinyAlbumId;

        public bool IsRegularAlbumArchived => _stateStorage.IsRegularAlbumArchived;

        /// <summary>
        /// With no model, MinValue is never later than the current time, so the presenter adds no
        /// cooldown timer.
        /// </summary>
        public DateTime GetCooldownExpiration() => _heroGameInfoStorage.HeroGameInfoModel?.ActivationTime ?? DateTime.MinValue;

        public bool IsMiniGameAvailable()
        {
            HeroGameInfo gameInfo = _heroGameInfoStorage.HeroGameInfoModel;

            // Requires both a stored model and the Available state.
            return gameInfo != null && gameInfo.Availability == HeroAvailability.Available;
        }

        public int GetHeroGameId() => _heroGameInfoStorage.HeroGameInfoModel?.Id ?? -1;

        public string GetHeroGameType() => _heroGameInfoStorage.HeroGameInfoModel?.GameType ?? string.Empty;
        #endregion
    }
}
