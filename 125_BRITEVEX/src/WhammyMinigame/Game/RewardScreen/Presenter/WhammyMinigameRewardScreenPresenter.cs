/*
 * Shows the reward popup modally and pays out its rewards when the player collects. OnInitialize
 * subscribes to the view, sets up the reward display and starts the modal without waiting for it.
 * When the show chain finishes, the presenter completes; if it fails, the error is logged, a
 * generic error presenter is shown, and the presenter completes after that. On collect, a coins
 * reward plays a coin-fly animation and a gems reward refreshes the second-currency balance. Only
 * when there is neither does the SKU post-processor run; the view closes after these steps.
 * OnDispose removes the click subscription.
 */
using SF.Common.UI;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CoinsFlyAnimation.Api.Command;
using BRITEVEX.CoinsFlyAnimation.Api.Settings;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SkuHandler.API.Command;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.WhammyMinigame.Game.Common;
using BRITEVEX.WhammyMinigame.Game.RewardScreen.View;
using BRITEVEX.WhammyMinigame.Game.Service.Model;
using Monosyne.Scene.V3;
using System;
using System.Linq;
using System.Threading.Tasks;
using CoreUnit = Monosyne.Unit;
using SFTaskExtensions = SF.Common.TaskExtensions;

namespace BRITEVEX.WhammyMinigame.Game.RewardScreen.Presenter
{
    public class WhammyMinigameRewardScreenPresenter : PresenterBase<CoreUnit>
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(WhammyMinigameRewardScreenPresenter));

        private readonly WhammyMinigameRewardParameters _parameters;
        private readonly IWhammyMinigameRewardScreenView _view;
        private readonly IViewContext _viewContext;
        private readonly IShowCoinsFlyFixedAnimationCommand _coinsAnimationCommand;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly ICommandFactory _commandFactory;

        public WhammyMinigameRewardScreenPresenter(
            WhammyMinigameRewardParameters parameters,
            IWhammyMinigameRewardScreenView view,
            IViewContext viewContext,
            IShowCoinsFlyFixedAnimationCommand coinsAnimationCommand,
            ISecondCurrencyBalanceService balanceService,
            ICommandFactory commandFactory)
        {
            _view = view;
            // A view context passed in the parameters takes precedence; if it is null, the
            // injected one is used.
            _viewContext = parameters.ViewContext ?? viewContext;
            _coinsAnimationCommand = coinsAnimationCommand;
            _parameters = parameters;
            _balanceService = balanceService;
            _commandFactory = commandFactory;
        }

        protected override Task OnInitialize()
        {
            SetupView();
            // ShowModal is wrapped as an observable. Then calls Complete on success, and Catch
            // sends any exception to ShowError with Nothing as the fallback value. Every step is
            // tied to DisposeToken.
            SFTaskExtensions.Catch(SFTaskExtensions.Then(
                    SF.Common.Observable.FromAsync(() => _viewContext.ShowModal(_view, DisposeToken,
                        SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.SnapshotWithFadeBackShowingBehavior())),
                    Complete,
                    DisposeToken),
                ShowError,
                CoreUnit.Nothing,
                DisposeToken);

            // Returns at once, so initialisation does not wait for the popup to close.
            return Task.CompletedTask;
        }

        private void SetupView()
        {
            // Paired with the unsubscribe in OnDispose.
            _view.CollectClicked += OnCollectClicked;
            _view.SetupReward(_parameters.RewardView);
        }

        private async void OnCollectClicked()
        {
            // Only the first reward of each type is used. For example, [Coins 500, Gems 10] flies
            // 500 coins to CoinsTarget, then refreshes the gem balance, and skips SKU processing.
            var coinsReward = _parameters.Rewards.Rewards
                .FirstOrDefault(r => r.Type == WhammyMinigameRewardType.Coins);
            if (coinsReward != null)
            {
                await _coinsAnimationCommand.Execute(
                    new CoinsFlyFixedAnimationParameters(_view.CoinsTarget, coinsReward.Value, 0));
            }

            var gemsReward = _parameters.Rewards.Rewards
                .FirstOrDefault(r => r.Type == WhammyMinigameRewardType.Gems);
            if (gemsReward != null)
            {
                await _balanceService.RefreshBalance(BalanceUpdateType.WithAnimation);
            }

            // SKU post-processing runs only when the rewards hold neither coins nor gems.
            if (coinsReward == null && gemsReward == null)
            {
                await _commandFactory
                    .Get<ISkuHandlerPostProcessorCommand>()
                    .Execute<SkuModel>(_parameters.Rewards.SkuModels.ToArray());
            }

            // Closing comes last, after the awaited animation, balance refresh or SKU step has
            // finished.
            _view.CloseView();
        }

        private void ShowError(Exception exception)
        {
            Log.Error("Oops popup.", exception);
            // Complete runs once the error presenter's observable finishes, so the flow ends after
            // the error popup instead of at the moment of failure.
            SFTaskExtensions.Then(
                AddChild<GenericErrorPresenter>().Observe(),
                Complete,
                DisposeToken);
        }

        protected override void OnDispose()
        {
            if (_view != null)
            {
                // Detaches the handler added in SetupView, so later clicks no longer reach this
                // presenter.
                _view.CollectClicked -= OnCollectClicked;
            }
        }
    }
}
