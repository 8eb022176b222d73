/*
 * Drives the arena screen once it has loaded. It first resolves the common view, shows it modally
 * in the injected view context and activates it. It then runs child presenters chosen by the arena
 * context's Source and completes itself. Each step in the chain is tied to DisposeToken. Any
 * exception from the chain hands off to an error presenter, which completes this presenter when it
 * finishes.
 */
using System;
using System.Threading.Tasks;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.LevelRushRally.API.ViewContracts;
using BRITEVEX.LevelRushRally.Arena.Bootstrap;
using BRITEVEX.LevelRushRally.Arena.Challenge.Presenter;
using BRITEVEX.LevelRushRally.Arena.Intro.Presenter;
using BRITEVEX.LevelRushRally.Arena.Root.Presenter.ComposedView;
using BRITEVEX.LevelRushRally.MilestoneSucceed.Presenter;
using BRITEVEX.Viper;
using Unit = Monosyne.Unit;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.LevelRushRally.Arena.Root.Presenter
{ 
    public class LevelRushRallyArenaPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly ILevelRushRallyComposedViewProvider _composedViewProvider;
        private readonly ILevelRushRallyArenaContext _rushRallyArenaContext;

        public LevelRushRallyArenaPresenter(ILevelRushRallyComposedViewProvider composedViewProvider,
                                            ILevelRushRallyArenaContext rushRallyArenaContext,
                                            IViewContext viewContext)
        {
            _composedViewProvider = composedViewProvider;
            _rushRallyArenaContext = rushRallyArenaContext;
            _viewContext = viewContext;
        }

        protected override Task OnInitialize()
        {
            // Order of the chain: show the common view, run the flow, complete. Catch covers
            // failures from all of these steps.
            Observable.FromAsync(InitializeAndShowCommonView)
                      .Then(DoFlow, DisposeToken)
                      .Then(Complete, DisposeToken)
                      .Catch(OnException, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
        }

        private async Task<Unit> InitializeAndShowCommonView()
        {
            var view = await _composedViewProvider.GetCommonView(DisposeToken);
            
            // The presenter may have completed while the view was being resolved. In that case the
            // view is neither shown nor activated.
            if (Completed)
            {
                return Unit.Nothing;
            }
            
            _viewContext.ShowModal(view, DisposeToken);

            view.SetActive(true);
            
            return Unit.Nothing;
        }

        private async Task<Unit> DoFlow()
        {
            // The Arena source runs the intro and then the challenge presenter. Any Source value
            // other than Arena or MilestoneSucceed adds no children, so the chain goes straight to
            // Complete.
            if (_rushRallyArenaContext.Source == LevelRushRallyArenaTargetScreen.Arena)
            {
                await AddChild<LevelRushRallyArenaIntroPresenter>()
                      .Observe();
                
                // Skips the challenge step when the presenter completed during the intro.
                if (Completed)
                {
                    return Unit.Nothing;
                }

                await AddChild<LevelRushRallyArenaChallengePresenter, bool>(false)
                      .Observe();
            }
            else if(_rushRallyArenaContext.Source == LevelRushRallyArenaTargetScreen.MilestoneSucceed)
            {
                // After the milestone-succeed presenter, only a KeepSpinning result continues to
                // the challenge presenter. Any other result ends the flow here.
                var result = await AddChild<LevelRushMilestoneSucceedPresenter>().ObserveWithResult();
                
                if (Completed)
                {
                    return Unit.Nothing;
                }
                
                if (result == LevelRushMilestoneSucceedShowResult.KeepSpinning)
                {
                    await AddChild<LevelRushRallyArenaChallengePresenter, bool>(false)
                          .Observe();
                }
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// Completion waits until the error presenter has been observed to finish, so the error
        /// screen is dismissed before this presenter completes.
        /// </summary>
        private Task<Unit> OnException(Exception exception)
        {
            return AddChild<ErrorPresenter, Exception>(exception)
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
