/*
 * Runs the whole challenge-succeed flow inside a locked view context and completes when it ends.
 * The parent view context is locked first. The resulting context is kept in _childViewContext and
 * handed to every child through ViewContextConfiguration. The loading child runs next. If loading
 * succeeds the popup runs, and if the player chose Play the reward is collected behind an overlay.
 * Failed loading or failed collection shows an ErrorPresenter. An exception shows one carrying the
 * exception, and the presenter completes afterwards.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Interactor;
using BRITEVEX.LevelRushRally.ChallengeSucceed.Loading.Presenter;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.LevelRushRally.ChallengeSucceed.Presenter
{
    public class LevelRushRallyChallengeSucceedPresenter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private IViewContext _childViewContext;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ILevelRushRallyChallengeSucceedInteractor _interactor;

        public LevelRushRallyChallengeSucceedPresenter(IViewContext viewContext,
                                                       IOverlayFactory overlayFactory,
                                                       ILevelRushRallyChallengeSucceedInteractor interactor)
        {
            _viewContext = viewContext;
            _overlayFactory = overlayFactory;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(() => _viewContext.Lock(DisposeToken))
                      .Then(SaveLockedViewContext, DisposeToken)
                      .Then(Load, DisposeToken)
                      .Then(TryStartSucceedFlow, DisposeToken)
                      .Then(CloseFeature, DisposeToken)
                      .Catch(OnException, Unit.Nothing, DisposeToken);

            return CompletedTask;
        }


        protected override void OnDispose()
        {
            // Disposed here because children receive this context as externally owned and do not
            // dispose it themselves.
            _childViewContext?.Dispose();
        }

        private void SaveLockedViewContext(IViewContext viewContext) => _childViewContext = viewContext;

        private async Task<bool> Load(Unit unit) =>
            await AddChild<LevelRushRallyChallengeSucceedLoadingPresenter>(ViewContextConfiguration).ObserveWithResult();

        private async Task<Unit> TryStartSucceedFlow(bool isLoaded)
        {
            if (isLoaded)
            {
                var popupResult = await AddChild<LevelRushRallyChallengeSucceedPopupPresenter>(ViewContextConfiguration).ObserveWithResult();
                
                if (popupResult)
                {
                    bool rewardIsCollected;
                    // The overlay stays up only while collection runs. Leaving the using block
                    // removes it, even if collection throws.
                    using (_overlayFactory.Show(_viewContext))
                    {
                        rewardIsCollected = await _interactor.TryCollectLevelRushRallyReward(DisposeToken, _interactor.PassedChallengeId);
                    }

                    // Example: loaded true, popup true and collection false gives an error popup.
                    // A popup result of false skips collection and closes with no error.
                    if (!rewardIsCollected)
                        await AddChild<ErrorPresenter>(ViewContextConfiguration).Observe();
                }
            }
            else
            {
                await AddChild<ErrorPresenter>(ViewContextConfiguration).Observe();
            }

            return Unit.Nothing;
        }

        private void CloseFeature() => Complete();

        private void OnException(Exception exception) =>
            AddChild<ErrorPresenter, Exception>(exception, ViewContextConfiguration)
                .Observe()
                .Then(Complete, DisposeToken);
        
        private void ViewContextConfiguration(ContainerBuilder builder) =>
            builder.RegisterInstance(_childViewContext).As<IViewContext>().ExternallyOwned();
    }
}
