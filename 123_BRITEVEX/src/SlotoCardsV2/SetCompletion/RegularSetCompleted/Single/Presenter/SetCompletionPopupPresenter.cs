/*
 * Shows the popup for one completed set and reports a SetCompletionResult to its parent.
 * Initialization starts a chain without awaiting it: create the view, fill in the logo, coin text,
 * share checkbox and optional extra rewards, then subscribe to the buttons. It then shows the view
 * in a child view context while a delayed counter animates the coin reward. A collect or close
 * click hands off to a collect child presenter, whose result combined with the checkbox decides
 * between Presented and Error. Failures along the way complete with Error, and disposal
 * unsubscribes and releases the view and the child context.
 */
using Unit = Monosyne.Unit;
using System;
using System.Threading;
using System.Threading.Tasks;
using Facebook.Common;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.SlotoCardsV2.Completion.Component;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Component.ExtraRewards;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.ModelSpecifier;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.SetCompletionCollect.Presenter;
using BRITEVEX.SlotoCardsV2.Common.View.Factory;
using BRITEVEX.Viper;
using XLog;
using Autofac;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.Presenter
{
    [UsedImplicitly]
    internal class SetCompletionPopupPresenter : PresenterBase<SetCompletionResult>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(SetCompletionPopupPresenter));
        /// <summary>
        /// Milliseconds to wait after the popup show starts before the coin counter begins.
        /// </summary>
        private const int PopupIntroAnimTime = 1300;
        /// <summary>
        /// Milliseconds the counter takes to run from 0 up to the set's coin reward.
        /// </summary>
        private const int RewardAnimationDuration = 800;
        private readonly IProgressAnimatorAsync _progressAnimator;
        private readonly SetCompletionInfo _setCompletionInfo;
        private readonly IRegularSetCompletedViewFactory _setCompletedViewFactory;
        private readonly ISetCompletionInfoSpecifier _setCompletionInfoSpecifier;
        private readonly IViewContext _viewContext;
        private readonly IGamerSettings _gamerSettings;
        private readonly IWebImageNodeFactory _webImageNodeFactory;
        private readonly ISetCompletedExtraRewards _extraRewards;
        private readonly IDelayWrapper _delayWrapper;
        private ISetCompletionView _setCompletedView;
        private IViewContext _childViewContext;
        /// <summary>
        /// Created in InitializeComponents from the stored share checkbox setting; it is null until
        /// then.
        /// </summary>
        private CheckBoxStateDecorator _checkBoxStateDecorator;

        public SetCompletionPopupPresenter(
            SetCompletionInfo setCompletionInfo,
            IRegularSetCompletedViewFactory regularSetCompletedViewFactory,
            ISetCompletionInfoSpecifier setCompletionInfoSpecifier, 
            IViewContext viewContext,
            IGamerSettings gamerSettings, 
            IProgressAnimatorAsync progressAnimator,
            IWebImageNodeFactory webImageNodeFactory,
            ISetCompletedExtraRewards extraRewards,
            IDelayWrapper delayWrapper)
        {
            _setCompletionInfo = setCompletionInfo;
            _setCompletedViewFactory = regularSetCompletedViewFactory;
            _setCompletionInfoSpecifier = setCompletionInfoSpecifier;
            _viewContext = viewContext;
            _gamerSettings = gamerSettings;
            _progressAnimator = progressAnimator;
            _webImageNodeFactory = webImageNodeFactory;
            _extraRewards = extraRewards;
            _delayWrapper = delayWrapper;
        }

        protected override Task OnInitialize()
        {
            ShowSetCompleted();
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Unsubscribe runs first because it needs the view reference that is cleared below. It
            // also copes with a view that was never created.
            Unsubscribe();

            _setCompletedViewFactory.DisposeView(_setCompletedView);
            _setCompletedView = null;
            // The child context exists only if the popup got past view creation, so a
            // null-tolerant dispose is used.
            _childViewContext.DisposeIfNotNull();
            _childViewContext = null;
        }

        private async Task<Unit> ShowSetCompleted()
        {
            // The reward type is read once. It is used both to set up components and to choose
            // between the coins-only and extra-rewards layouts.
            var rewardsType = _setCompletionInfoSpecifier.GetRewardsType(_setCompletionInfo);

            // Creation, component setup and subscription run in order, and a failure at any step
            // completes the popup with Error instead of propagating.
            await Observable.FromAsync(CreateView)
                       .Then(x => InitializeComponents(rewardsType), DisposeToken)
                       .Then(x => Subscribe(), DisposeToken)
                       .Catch((Exception ex) => { CompletePopup(false); }, Unit.Nothing, DisposeToken);
            
            // Covers both a failed chain above and a null view from CreateView, each of which has
            // already called CompletePopup.
            if (Completed)
            {
                return Unit.Nothing;
            }
            
            _childViewContext = _viewContext.CreateChild();
            
            // The show is not awaited here. Show errors are swallowed by the Catch, so the
            // following Then still calls CompletePopup(false) once the show task ends.
            ShowPopup(rewardsType).Catch(ex => { }, Unit.Nothing, DisposeToken).Then(x => CompletePopup(false), DisposeToken);
            // Applies the stored checkbox state to the view after the show has started.
            _checkBoxStateDecorator.UpdateCheckBoxState();
            // The delay uses CancellationToken.None, so it always runs to its end. The counter
            // continuation is given DisposeToken, and a failure in the animation completes with
            // Error.
            _delayWrapper.Delay(PopupIntroAnimTime, CancellationToken.None)
                         .Then(() => AnimateCoinsReward(), DisposeToken)
                         .Catch((Exception ex) => { CompletePopup(false); }, Unit.Nothing, DisposeToken);
            
            return Unit.Nothing;
        }

        private async Task<Unit> CreateView()
        {
            _setCompletedView = await _setCompletedViewFactory.CreateRegularSetCompletedView(DisposeToken);

            // A null view completes the popup with Error, and the caller's Completed check then
            // stops the rest of the setup.
            if (_setCompletedView == null)
            {
                Log.Error("ShinySetcompleted view were not created");
                CompletePopup(false);
            }

            return Unit.Nothing;
        }

        private void InitializeComponents(SetCompletedRewardsType rewardsType)
        {
            _webImageNodeFactory.CreateAndAttach(_setCompletedView.LogoContainer, _setCompletionInfo.LogoUrl);
            // Clears the coin text so nothing shows until AnimateCoinsReward starts writing
            // values.
            _setCompletedView.SetCoinsReward(string.Empty);
            
            // Seeds the checkbox from the stored share preference. The decorator applies it later
            // in UpdateCheckBoxState.
            _checkBoxStateDecorator = new CheckBoxStateDecorator(_gamerSettings.ShareCheckboxStateChecked, _setCompletedView.CheckBox);

            // Extra rewards are attached and initialized only for this rewards type.
            // Initialization errors are swallowed so the popup still shows.
            if (rewardsType == SetCompletedRewardsType.ExtraRewards)
            {
                _extraRewards.AttachToView(_setCompletedView.ExtraRewards);
                _extraRewards.Initialize(_setCompletedView.SceneGame, _setCompletionInfo).Catch(ex => { }, Unit.Nothing, DisposeToken);
                _setCompletedView.ShowExtraRewards();
            }
        }

        private async Task<Unit> ShowPopup(SetCompletedRewardsType rewardsType)
        {
            // The show is started before the layout is chosen and awaited afterwards, so the
            // layout is set while the show is already running.
            var task = _childViewContext.Show(_setCompletedView, DisposeToken);

            if (rewardsType == SetCompletedRewardsType.ExtraRewards)
            {
                _setCompletedView.ShowExtraRewards();
            }
            else
            {
                _setCompletedView.ShowCoinsOnly();
            }

            await task;
            return Unit.Nothing;
        }

        private Task<Unit> AnimateCoinsReward()
        {
            // Counts from 0 up to CoinsReward over 800 ms, driven by the view's frame pulse. Each
            // intermediate value is written with a leading plus sign.
            return _progressAnimator.AnimateAsync(
                _setCompletedView.SceneGame.FramePulse,
                0,
                _setCompletionInfo.CoinsReward,
                RewardAnimationDuration,
                DisposeToken,
                value =>
                {
                    var rewardFormatted = $"+{value.ToCommaSeparatedString()}";

                    _setCompletedView.SetCoinsReward(rewardFormatted);
                });
        }

        private void Subscribe()
        {
            // Close is wired to the same handler as Collect, so closing the popup also collects
            // the reward.
            _setCompletedView.CollectClicked += OnCollectClicked;
            _setCompletedView.CloseClicked += OnCollectClicked;
        }

        private void Unsubscribe()
        {
            if (_setCompletedView != null)
            {
                _setCompletedView.CollectClicked -= OnCollectClicked;
                _setCompletedView.CloseClicked -= OnCollectClicked;
            }
        }

        private void OnCollectClicked()
        {
            Collect();
        }

        private Task<Unit> Collect()
        {
            // Unsubscribing first stops a second click from starting another collect child.
            Unsubscribe();

            // The collect child receives the set info and the view's coin target.
            var setCompletionCollectParameters = new SetCompletionCollectPresenter.Parameters(_setCompletionInfo, _setCompletedView.CoinsTarget);
            return AddChild<SetCompletionCollectPresenter, SetCompletionCollectPresenter.Parameters>(setCompletionCollectParameters)
                    .ObserveWithResult()
                    .Then(x => CompletePopup(_setCompletedView.CheckBox.Checked && x), DisposeToken)
                    .Catch(ex => CompletePopup(false), Unit.Nothing, DisposeToken);
        }

        private void CompletePopup(bool shareResult)
        {
            // True maps to Presented and false to Error. Every failure path passes false.
            var setCompletionResult = shareResult
                    ? SetCompletionResult.Presented
                    : SetCompletionResult.Error;

            Complete(setCompletionResult);
        }
    }
}
