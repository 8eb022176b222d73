/*
 * Restores a pending milestone-succeed screen. It fetches the current challenge from the provider.
 * If the current milestone is waiting for its success screen, it builds a succeed state, writes it
 * to storage and builds the arena feature aimed at the MilestoneSucceed screen over the injected
 * view context. It then waits for that feature to be observed. In every other case it does
 * nothing. Exceptions from either step are ignored.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.ChallengeFailed.Interactor;
using BRITEVEX.LevelRushRally.Common.Interactor;
using BRITEVEX.LevelRushRally.Common.Model;
using BRITEVEX.LevelRushRally.Common.Storage;
using BRITEVEX.Viper;
using Unit = Monosyne.Unit;

namespace BRITEVEX.LevelRushRally.ChallengeFailed.Presenter
{
    public class LevelRushRestoringPresenter : PresenterBase
    {
        private readonly ILevelRushRallyArenaBuilder _builder;
        private readonly ILevelRashRallyChallengeProvider _challengeProvider;
        private readonly ILevelRushRallyChallengeStorageMutator _challengeStorage;
        private readonly ILevelRashRallyChallengeSucceedBuilder _challengeSucceedBuilder;
        private readonly IViewContext _viewContext;

        public LevelRushRestoringPresenter(ILevelRushRallyArenaBuilder builder,
                                           ILevelRashRallyChallengeProvider challengeProvider,
                                           ILevelRushRallyChallengeStorageMutator challengeStorage,
                                           ILevelRashRallyChallengeSucceedBuilder challengeSucceedBuilder,
                                           IViewContext viewContext)
        {
            _builder = builder;
            _challengeProvider = challengeProvider;
            _challengeStorage = challengeStorage;
            _challengeSucceedBuilder = challengeSucceedBuilder;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(LoadCurrentMilestoneState)
                      .Then(RestorePopups, DisposeToken)
                      .Catch(OnException, DisposeToken);

            return CompletedTask;
        }
        
        private Task<LevelRushRallyChallengeState> LoadCurrentMilestoneState()
        {
            return _challengeProvider.GetCurrentChallenge(true);
        }
        
        private async Task<Unit> RestorePopups(LevelRushRallyChallengeState state)
        {
            // Three cases stop here without side effects: a null state, a null current milestone,
            // or a milestone in any state other than PendingMilestoneSucceed.
            if (state?.CurrentMilestone == null || state.CurrentMilestone.State != LevelRushRallyMilestoneStateType.PendingMilestoneSucceed)
            {
                return Unit.Nothing;
            }

            var succeedChallengeState = _challengeSucceedBuilder.BuildSucceedState(state);
            // The succeed state is written to storage before the feature is built, so it is
            // already stored when the arena starts.
            _challengeStorage.SetSucceedChallenge(succeedChallengeState);

            // The Source is MilestoneSucceed, which makes the arena presenter run the
            // milestone-succeed child rather than the intro.
            var context = new LevelRushRallyArenaContext(_viewContext, LevelRushRallyArenaTargetScreen.MilestoneSucceed);
            await _builder.BuildFeature(context, true)
                          .Observe();
            
            return Unit.Nothing;
        }

        /// <summary>
        /// Drops the exception and returns a completed task, so a failed fetch or build shows
        /// nothing.
        /// </summary>
        private static Task<Unit> OnException(Exception exception)
        {
            return CompletedTask;
        }
        
        protected override void OnDispose()
        {
        }
    }
}
