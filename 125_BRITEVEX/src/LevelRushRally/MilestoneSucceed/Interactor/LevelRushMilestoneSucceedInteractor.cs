/*
 * Serves the milestone-succeed flow with values read from the challenge storage and with cards
 * saved by the cards loader. It also passes the two player choices to the service. After a
 * successful request, KeepSpinning refreshes the current challenge through the challenge provider,
 * and GrabAndGo does not. Every property reads the storage at each access, so the current
 * challenge and its milestone must be set before any of them is read.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Service;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Storage;

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Interactor
{
    public class LevelRushMilestoneSucceedInteractor : ILevelRushMilestoneSucceedInteractor
    {
        private readonly ILevelRushRallyChallengeStorage _storage;
        private readonly ILevelRushRallyService _service;
        private readonly ILevelRushMilestoneCardsStorage _cardsStorage;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;
        
        public LevelRushMilestoneSucceedInteractor(ILevelRushRallyChallengeStorage storage, 
                                                   ILevelRushRallyService service,
                                                   ILevelRushMilestoneCardsStorage cardsStorage, 
                                                   ILevelRashRallyChallengeProvider challengeProvider)
        {
            _storage = storage;
            _service = service;
            _cardsStorage = cardsStorage;
            _challengeProvider = challengeProvider;
        }        
        
        public int CurrentMilestoneNumber => _storage.CurrentChallenge.Value.CurrentMilestone.Index;
        /// <summary>
        /// Example: with the current milestone at index 3 this gives 4, the index the loader saved
        /// the next card under.
        /// </summary>
        public int NextMilestoneNumber => _storage.CurrentChallenge.Value.CurrentMilestone.Index + 1;
        /// <summary>
        /// Null when the current milestone has no booster.
        /// </summary>
        public int? XpBooster => _storage.CurrentChallenge.Value.CurrentMilestone.XpBooster?.Multiplier;

        /// <summary>
        /// Depends on the loader having already saved a card for the next index.
        /// </summary>
        public string NextMilestoneReward => _cardsStorage.GetCard(NextMilestoneNumber).Reward;
        
        public ILevelRushRallyArenaMilestoneView ResolveCardView(int milestoneIndex) 
            => _cardsStorage.GetCard(milestoneIndex).View;

        /// <summary>
        /// The token is not passed on, and the service returns false when the request fails.
        /// </summary>
        public Task<bool> GrabAndGo(CancellationToken token) => _service.GrabAndGo();

        /// <summary>
        /// The token is not used. The refresh runs only after the request reports success, its
        /// result is ignored, and an exception from it reaches the caller.
        /// </summary>
        public async Task<bool> KeepSpinning(CancellationToken token)
        {
            var result = await _service.KeepSpinning();
            if (!result) return false;
            await _challengeProvider.GetCurrentChallenge(false);

            return true;
        }
    }
}
