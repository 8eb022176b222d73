/*
 * Drives the popup shown when a clan completes a card set. Initialization sets the logo and share
 * checkbox, starts showing the view, waits for an intro delay, counts the coin reward up from
 * zero, then the clan-points reward, and only then subscribes to the buttons. Collect, close and
 * the back button all start a child collect presenter, which receives the set info and the view's
 * coins target. The child's boolean result, or any failure along the way, ends this presenter
 * through CompleteWithShareResult. Disposal releases the balance entry keyed by the set id and
 * removes the button handlers.
 */
namespace BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.Presenter
{
    using System.Threading.Tasks;
    using Monosyne;
    using Monosyne.Ext;
    using SF.Common;
    using SF.Common.Time;
    using SF.Common.UI;
    using BRITEVEX.Contracts.Balance;
    using BRITEVEX.Contracts.Settings;
    using BRITEVEX.Ext;
    using BRITEVEX.SkuHandler.API.Extension;
    using BRITEVEX.SlotoCardsV2.Completion.Component;
    using BRITEVEX.SlotoCardsV2.SetCompletion.ClansSetCompleted.Single.View;
    using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
    using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Presenter;
    using BRITEVEX.Viper;

    internal class ClansSetCompletedPresenter : PresenterBase<SetCompletionResult>
    {
        /// <summary>
        /// Carries the completed set's info into the presenter; the constructor reads it once into
        /// a field.
        /// </summary>
        public class Parameters
        {
            public Parameters(SetCompletionInfo setCompletionInfo)
            {
                SetCompletionInfo = setCompletionInfo;
            }

            public SetCompletionInfo SetCompletionInfo { get; }
        }

        /// <summary>
        /// Delay handed to the delay wrapper before the first reward animation begins.
        /// </summary>
        private const int PopupIntroAnimTime = 1300;
        /// <summary>
        /// Duration given to each of the two reward count-ups, which run one after the other.
        /// </summary>
        private const int RewardAnimationDuration = 800;
        private readonly IClansSetCompletedView _clansSetCompletedView;
        private readonly IViewContext _viewContext;
        private readonly IProgressAnimatorAsync _progressAnimator;
        private readonly IGamerSettings _gamerSettings;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// Assigned in OnInitialize rather than the constructor; it links the stored share-checkbox
        /// setting to the view's checkbox.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;
        private readonly SetCompletionInfo _setCompletionInfo;

        public ClansSetCompletedPresenter(
            IClansSetCompletedView clansSetCompletedView,
            IViewContext viewContext,
            IProgressAnimatorAsync progressAnimator,
            IGamerSettings gamerSettings,
            IBalanceProvider balanceProvider,
            IDelayWrapper delayWrapper,
            Parameters parameters)
        {
            _clansSetCompletedView = clansSetCompletedView;
            _viewContext = viewContext;
            _progressAnimator = progressAnimator;
            _gamerSettings = gamerSettings;
            _balanceProvider = balanceProvider;
            _delayWrapper = delayWrapper;
            // Null parameters leave the set info null, while OnInitialize and OnDispose
            // dereference it, so callers must pass a Parameters instance.
            _setCompletionInfo = parameters?.SetCompletionInfo;
        }

        protected override Task OnInitialize()
        {
            _clansSetCompletedView.SetLogo(_setCompletionInfo.LogoUrl);
            _checkBoxStateDecorator = new CheckBoxStateDecorator(_gamerSettings.ShareCheckboxStateChecked, _clansSetCompletedView.CheckBox);

            // ShowPopup is started without being awaited, so the reward sequence below runs while
            // the view is showing; whenever the show task settles, the presenter completes without
            // a share.
            ShowPopup();
            _checkBoxStateDecorator.UpdateCheckBoxState();

            // The chain runs in order: delay, coin count-up, clan-points count-up, then button
            // subscription. The buttons therefore do nothing until both animations finish, and any
            // failure in the chain completes the presenter with no share.
            _delayWrapper.Delay(PopupIntroAnimTime, default)
                .Then(() => AnimateCoinsReward(), DisposeToken)
                .Then(() => AnimateClanPoints(), DisposeToken)
                .Then(_ =>
                {
                    Subscribe();
                }, DisposeToken)
                .Catch(ex => { CompleteWithShareResult(false); }, Unit.Nothing, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        /// <summary>
        /// Removing the button handlers is harmless even if Subscribe never ran, because removing a
        /// handler that was never added to an event does nothing.
        /// </summary>
        protected override void OnDispose()
        {
            _balanceProvider.Balance.ReleaseBalance(_setCompletionInfo.SetId.ToString());
            Unsubscribe();
        }

        /// <summary>
        /// Shows the view through a child view context, which is disposed once the show task
        /// settles; whether the show succeeds or fails, the presenter completes with a no-share
        /// result.
        /// </summary>
        private async Task<Unit> ShowPopup()
        {
            using (var childViewContext = _viewContext.CreateChild())
            {
                await childViewContext.Show(_clansSetCompletedView, DisposeToken)
                .Then(x => { CompleteWithShareResult(false); }, DisposeToken)
                .Catch(ex => { CompleteWithShareResult(false); }, Unit.Nothing, DisposeToken);
            }

            return Unit.Nothing;
        }

        private Task<Unit> AnimateCoinsReward()
        {
            // Counts the coins label from 0 up to the set's coin reward, driven by the view game's
            // frame pulse; each step's value is formatted with ToCommaSeparatedString before it is
            // shown.
            return _progressAnimator.AnimateAsync(_clansSetCompletedView.SceneGame.FramePulse, 0, _setCompletionInfo.CoinsReward, RewardAnimationDuration, DisposeToken,
                value =>
                {
                    var valueStr = value.ToCommaSeparatedString();
                    _clansSetCompletedView.SetCoinsReward(valueStr);
                });
        }

        private Task<Unit> AnimateClanPoints()
        {
            // Clan points are the amount of the SKU "101" among the set's extra rewards; the
            // count-up then runs the same way as the coin one, starting from 0.
            var clanPointsReward = _setCompletionInfo.ExtraRewards.GetSkuAmount("101");
            return _progressAnimator.AnimateAsync(_clansSetCompletedView.SceneGame.FramePulse, 0, clanPointsReward,
                RewardAnimationDuration, DisposeToken,
                value =>
                {
                    var valueStr = value.ToCommaSeparatedString();
                    _clansSetCompletedView.SetClanPointsReward($"{valueStr}");
                });
        }

        /// <summary>
        /// Shared handler for the collect and close buttons; it drops the Task returned by Collect,
        /// whose own Catch completes the presenter if the child fails.
        /// </summary>
        private void CollectRewards()
        {
            Collect();
        }

        private Task<Unit> Collect()
        {
            // Unsubscribing first means further clicks on collect or close cannot start a second
            // collect child while this one is running.
            Unsubscribe();

            // The child receives the set info and the view's CoinsBounds container as its coins
            // target.
            var setCollectedParams = new SetCompletionCollectPresenter.Parameters(_setCompletionInfo, _clansSetCompletedView.CoinsTarget);

            // The child's boolean result goes straight into CompleteWithShareResult; if the child
            // faults, the presenter completes as though sharing had failed.
            return AddChild<SetCompletionCollectPresenter, SetCompletionCollectPresenter.Parameters>(setCollectedParams)
                .ObserveWithResult().
                Then(CompleteWithShareResult, DisposeToken)
                .Catch(ex => { CompleteWithShareResult(false); }, Unit.Nothing, DisposeToken);
        }

        private void CompleteWithShareResult(bool success)
        {
            // A share is requested only when success is true and the checkbox is checked at
            // completion time. For example, success with the box unchecked, or any false result,
            // yields Success.
            Complete(_clansSetCompletedView.CheckBox.Checked && success ? SetCompletionResult.PostFacebookShare : SetCompletionResult.Success);
        }

        /// <summary>
        /// Called only after both reward animations finish; the view also routes the back button to
        /// CloseClicked, so all three inputs reach CollectRewards.
        /// </summary>
        private void Subscribe()
        {
            _clansSetCompletedView.CollectClicked += CollectRewards;
            _clansSetCompletedView.CloseClicked += CollectRewards;
        }

        private void Unsubscribe()
        {
            _clansSetCompletedView.CollectClicked -= CollectRewards;
            _clansSetCompletedView.CloseClicked -= CollectRewards;

        }
    }
}
