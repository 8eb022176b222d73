/*
 * Saga popup controller that shows streak reward information without changing any state. It
 * supplies its own asset tag and a showing behaviour that covers the screen and shows and hides
 * its container, with a fade that is not animated. TrySetData passes the rewards list and star
 * amount from its params to the presenter, but only when the list holds at least RewardsAmount
 * entries. Otherwise the popup is completed with an error result. Process returns the popup result
 * as it is.
 */
using System.Threading.Tasks;
using JetBrains.Annotations;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.UI.ModelView.V3;
using SF.Common.UI.ViewContext;
using Monosyne.Scene.V3;
using BRITEVEX.DashPoints.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Saga.View.Interface;
using BRITEVEX.Saga.View.Popup;
using BRITEVEX.Saga.View.Presenter;
using XLog;

namespace BRITEVEX.Saga.Controller.Popup
{
    [UsedImplicitly]
    [CommandBackendType(CommandConstants.IgnoreBackend)]
    [AdditionalResource(typeof(SagaResources))]
    public class SagaStreakInfoPopupController : SagaPopupControllerBase<SagaStreakInfoPopupPresenter,
        SagaStreakInfoPopup,
        ISagaStreakInfoPopup>
    {
        /// <summary>
        /// Minimum number of rewards the params must carry for the popup to be shown.
        /// </summary>
        private const int RewardsAmount = 6;
        
        private readonly SagaStreakInfoPopupControllerParams _controllerParams;
        
        protected override string AssetsTag => "saga_streak_info_popup";

        protected override Logger Log => LogManager.Default.GetLogger(nameof(SagaStreakInfoPopupController));

        /// <summary>
        /// A new GenericShowingBehavior is built on every read, with both fade coefficients set to
        /// the same value and animation turned off.
        /// </summary>
        protected override IShowingBehavior<AbstractNode> ShowingBehaviour => new GenericShowingBehavior<AbstractNode>
        {
            Flags = ShowingBehaviorOptions.ContainerShowing
                    | ShowingBehaviorOptions.ContainerHiding
                    | ShowingBehaviorOptions.CoveringScreen,
            FadeSettings =
            {
                InitialFadeCoefficient = 0.63f,
                FadeCoefficient = 0.63f,
                Animate = false
            }
        };

        public SagaStreakInfoPopupController(IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            SagaStreakInfoPopupControllerParams controllerParams) : base(presenterFactory, assetsHandler)
        {
            _controllerParams = controllerParams;
        }

        protected override Task<bool> TrySetData()
        {
            // Passing Task.FromResult forwards the bool from AddRewardsToPresenter, so a short
            // rewards list reports false.
            return Observable.FromAsync(AddRewardsToPresenter).Then(Task.FromResult, StopToken);
        }

        protected override Task<SagaPopupResult> Process(SagaPopupResult popupResult)
        {
            return Task.FromResult(popupResult);
        }

        private Task<bool> AddRewardsToPresenter()
        {
            // For example, 5 rewards is below 6, so the error is logged and the popup ends with
            // SagaPopupResult.Error. Six or more goes on to the presenter.
            if (_controllerParams.Rewards.Count < RewardsAmount)
            {
                Log.Error($"Rewards amount less than {RewardsAmount}, streak info popup will not be shown");
                // Complete does not stop execution, so return explicitly after the error result
                // is set.
                Complete(SagaPopupResult.Error);
                return Task.FromResult(false);
            }
            return Presenter.SetData(_controllerParams.Rewards, _controllerParams.StarsAmount, StopToken);
        }
    }
}
