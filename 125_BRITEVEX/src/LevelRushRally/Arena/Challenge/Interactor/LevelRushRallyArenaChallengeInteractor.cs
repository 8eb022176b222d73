/*
 * Gives the challenge presenter the stored challenge, the current UTC time and the call that
 * advances to the next milestone. Each getter reads the storage value afresh and nothing is
 * cached, so every result reflects the storage at the moment of the call. TimeToEnd is the current
 * milestone's remaining time.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.Time;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;

namespace BRITEVEX.LevelRushRally.Arena.Challenge.Interactor
{
    public class LevelRushRallyArenaChallengeInteractor : ILevelRushRallyArenaChallengeInteractor
    {
        private readonly ILevelRushRallyChallengeStorage _storage;
        private readonly IDateTimeService _dateTimeService;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;

        public LevelRushRallyArenaChallengeInteractor(
            ILevelRushRallyChallengeStorage storage,
            IDateTimeService dateTimeService,
            ILevelRashRallyChallengeProvider challengeProvider)
        {
            _storage = storage;
            _dateTimeService = dateTimeService;
            _challengeProvider = challengeProvider;
        }

        public LevelRushRallyChallengeState GetCurrentChallenge() => _storage.CurrentChallenge.Value;

        public DateTime UtcNow() => _dateTimeService.UtcNow();
        
        public TimeSpan TimeToEnd() => GetCurrentChallenge().CurrentMilestone.TimeLeft;

        /// <summary>
        /// Returns Unit so the call fits the presenter's Observable.FromAsync pipeline; exceptions
        /// from the provider propagate to the caller.
        /// </summary>
        public async Task<Unit> StartNextMilestone()
        {
            await _challengeProvider.StartNextMilestone();
            return Unit.Nothing;
        }
    }
}
