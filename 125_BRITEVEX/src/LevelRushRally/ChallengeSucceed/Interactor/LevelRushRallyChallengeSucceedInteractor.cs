/*
 * Collects the reward bonus for a passed challenge, whose id comes from challenge storage.
 * Collection refreshes the user bonus list and picks the LevelRushRally bonus whose info names
 * that challenge. It then asks the bonus service to collect it, removes it locally and publishes a
 * collected event carrying the response. Each missing bonus, cancellation before Collect or null
 * response yields false.
 */
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using System.Linq;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.LevelRushRally;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Interactor
{
    public class LevelRushRallyChallengeSucceedInteractor : ILevelRushRallyChallengeSucceedInteractor
    {
        private readonly IUserBonusService _userBonusService;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly ILevelRushRallyChallengeStorage _storage;

        public LevelRushRallyChallengeSucceedInteractor(IUserBonusService userBonusService,
                                                        IEventBusPublisher eventBusPublisher,
                                                        ILevelRushRallyChallengeStorage storage)
        {
            _userBonusService = userBonusService;
            _eventBusPublisher = eventBusPublisher;
            _storage = storage;
        }

        /// <summary>
        /// Read on each access, so it follows whatever succeeded challenge the storage holds at
        /// that moment.
        /// </summary>
        public string PassedChallengeId => _storage.SucceedChallenge.Value.ConfigurationId;

        public async Task<bool> TryCollectLevelRushRallyReward(CancellationToken stopToken, string challengeId)
        {
            var bonus = await GetLevelRushBonus(stopToken, challengeId);
            // Cancellation is checked only here and inside the lookup. Once Collect has started, a
            // cancelled token no longer stops the collection.
            if (bonus == null || stopToken.IsCancellationRequested)
                return false;

            var response = await _userBonusService.Collect(bonus.BonusId, bonus.BonusType, bonus.ReceivedFromNewBonusFrontend);
            if (response != null)
            {
                // The local removal and the published event happen only when Collect returned a
                // response. A null response returns false.
                _userBonusService.RemoveBonus(response.BonusType,response.BonusId);
                _eventBusPublisher.Publish("LevelRushRallyTopic",
                                           "LevelRushRallyBonusCollectedEvent",
                                           response);
                return true;
            }
            return false;
        }

        private async Task<UserBonus> GetLevelRushBonus(CancellationToken stopToken, string challengeId)
        {
            await _userBonusService.Refresh();
            if (stopToken.IsCancellationRequested)
                return null;
            var levelRushBonuses = _userBonusService.GetBonusesInfo(BonusTypeId.LevelRushRallyChallenge);
            // Returns the first match, so if two bonuses name challenge "b", only the earlier one
            // is collected. No match gives null.
            return levelRushBonuses.FirstOrDefault(b => b.GetBonusInfo<LevelRushRallyBonusInfo>().levelRushRallyChallengeId == challengeId);
        }
    }
}
