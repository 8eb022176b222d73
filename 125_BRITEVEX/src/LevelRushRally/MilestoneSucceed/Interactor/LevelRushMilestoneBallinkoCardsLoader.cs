/*
 * Creates the milestone views for the current milestone and the one after it in parallel, then
 * saves both into the cards storage under their indexes. The challenge storage is read first, so
 * the current challenge and its milestone must be set before Load runs. The bool result tells
 * whether both views were created.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Storage;
// ReSharper disable LambdaShouldNotCaptureContext

namespace BRITEVEX.LevelRushRally.MilestoneSucceed.Interactor
{
    public class LevelRushMilestoneBallinkoCardsLoader
    {
        private readonly ILevelRushRallyMilestoneViewFactory _milestoneViewFactory;
        private readonly ILevelRushMilestoneCardsStorage _storage;
        private readonly ILevelRushRallyChallengeStorage _challengeStorage;
        
        public LevelRushMilestoneBallinkoCardsLoader(
            ILevelRushRallyMilestoneViewFactory milestoneViewFactory, 
            ILevelRushMilestoneCardsStorage storage, 
            ILevelRushRallyChallengeStorage challengeStorage)
        {
            _milestoneViewFactory = milestoneViewFactory;
            _storage = storage;
            _challengeStorage = challengeStorage;
        }        
        
        public async Task<bool> Load(CancellationToken token)
        {
            var challengeState = _challengeStorage.CurrentChallenge.Value;
            // Example: current index 3 gives next index 4, and nothing here checks that index 4
            // exists in the challenge.
            var currentMilestone = challengeState.CurrentMilestone.Index;
            var nextMilestone = currentMilestone + 1;

            var loadCurrentMilestoneTask = _milestoneViewFactory.CreateMilestoneView(challengeState.ChallengeConfigId, currentMilestone, token, false, false);
            // The two calls differ only in the index and the last argument.
            var loadNextMilestoneTask = _milestoneViewFactory.CreateMilestoneView(challengeState.ChallengeConfigId, nextMilestone, token, false, true);
            
            // If either task fails or is cancelled through the token, WhenAll throws and neither
            // card is saved.
            var result = await Task.WhenAll(loadCurrentMilestoneTask, loadNextMilestoneTask);
            
            // Both results are saved even when one of them is null.
            _storage.SaveCard(currentMilestone, loadCurrentMilestoneTask.Result);
            _storage.SaveCard(nextMilestone, loadNextMilestoneTask.Result);
            
            // True only when both views are non-null.
            return result.All(p => p != null);
        }
    }
}
