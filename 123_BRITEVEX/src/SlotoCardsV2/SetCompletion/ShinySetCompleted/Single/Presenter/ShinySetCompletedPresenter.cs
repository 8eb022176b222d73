/*
 * Runs one shiny set completed popup from creation to collection. Initialization picks the rewards
 * type, builds the matching view, fills the logo, attaches the extra rewards and collect
 * components, then subscribes to the buttons. The popup is shown in a child view context while,
 * after an intro delay, the coin amount counts up from 0. A collect or close click starts a
 * collect router child that reuses this presenter's collect component and child context. The
 * presenter completes when the show or the collect flow ends or setup fails, and OnDispose
 * detaches the components and disposes the view and child context.
 */
using Autofac;
using Monosyne;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Time;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.Common.View.Factory;
using BRITEVEX.SlotoCardsV2.Completion.Component;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Component.ExtraRewards;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.ModelSpecifier;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Collect;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Common.Component.Collect.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View;
using BRITEVEX.Viper;
using System;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.Presenter
{
    internal class ShinySetCompletedPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ShinySetCompletedPresenter");

        /// <summary>
        /// Delay before the coin count-up starts, counted from the moment the popup show is
        /// started.
        /// </summary>
        private const int PopupIntroAnimTime = 1300; /* ms */
        /// <summary>
        /// Length of the count-up from 0 to CoinsReward.
        /// </summary>
        private const int RewardAnimationDuration = 800; /* ms */

        private readonly SetCompletionInfo _setCompletionInfo;
        private readonly IViewContext _viewContext;
        private readonly IShinySetCompletedViewFactory _shinySetCompletedViewFactory;
        private readonly ISetCompletionInfoSpecifier _setCompletionInfoSpecifier;
        private readonly ISetCompletedExtraRewards _extraRewards;
        private readonly IShinySetCompletedCollect _setCompletedCollect;
        private readonly IProgressAnimatorAsync _progressAnimator;
        private readonly IWebImageNodeFactory _webImageNodeFactory;
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// Set by CreateView; stays null if the factory returns null for an unhandled rewards type.
        /// </summary>
        private IShinySetCompletedView _setCompletedView;
        /// <summary>
        /// Created only after setup succeeds, so it is still null after a failed setup;
        /// DisposeIfNotNull allows for that.
        /// </summary>
        private IViewContext _childViewContext;

        public ShinySetCompletedPresenter(SetCompletionInfo setCompletionInfo, IViewContext viewContext, IShinySetCompletedViewFactory shinySetCompletedViewFactory, ISetCompletionInfoSpecifier setCompletionInfoSpecifier, ISetCompletedExtraRewards extraRewards, IShinySetCompletedCollect setCompletedCollect, IProgressAnimatorAsync progressAnimator, IWebImageNodeFactory webImageNodeFactory, IDelayWrapper delayWrapper)
        {
            _setCompletionInfo = setCompletionInfo;
            _viewContext = viewContext;
            _shinySetCompletedViewFactory = shinySetCompletedViewFactory;
            _setCompletionInfoSpecifier = setCompletionInfoSpecifier;
            _extraRewards = extraRewards;
            _setCompletedCollect = setCompletedCollect;
            _progressAnimator = progressAnimator;
            _webImageNodeFactory = webImageNodeFactory;
            _delayWrapper = delayWrapper;
        }

        protected override Task OnInitialize()
        {
            // Not awaited: initialization returns at once while the popup flow runs, and that flow
            // completes the presenter itself on failure.
            ShowShinySetCompleted();
            return Task.FromResult(Unit.Nothing);
        }

        protected override void OnDispose()
        {
            // Unsubscribing first keeps a late button click from starting a collect flow during
            // teardown.
            Unsubscribe();
            _extraRewards.DetachFromView();
            _setCompletedCollect.DetachFromView();
            // DisposeView ignores a null or already disposed view, which covers a failed
            // CreateView.
            _shinySetCompletedViewFactory.DisposeView(_setCompletedView);
            _setCompletedView = null;
            _childViewContext.DisposeIfNotNull();
            _childViewContext = null;
        }

        private async Task<Unit> ShowShinySetCompleted()
        {
            // The rewards type selects both the view class and whether extra rewards are
            // initialized.
            SetCompletedRewardsType rewardsType = _setCompletionInfoSpecifier.GetRewardsType(_setCompletionInfo);
            // Each step runs only after the previous one succeeds; any exception completes the
            // presenter and the await then ends normally with Unit.Nothing.
            await Observable.FromAsync(() => CreateView(rewardsType))
                .Then(x => InitializeComponents(rewardsType), DisposeToken)
                .Then(x => Subscribe(), DisposeToken) //Subscribe after UI init
                .Catch(ex => Complete(), Unit.Nothing, DisposeToken);
            // Completed is true here if CreateView found no view or any setup step threw, and the
            // popup is then not shown.
            if (Completed)
            {
                return Unit.Nothing;
            }
            // The popup is shown in this child context, which is later passed on to the collect
            // router.
            _childViewContext = _viewContext.CreateChild();
            // The show is not awaited; once it ends, normally or with an error dropped by the
            // empty handler, the presenter completes.
            ShowPopup()
            .Catch(ex => { }, Unit.Nothing, DisposeToken)
            .Then(x => Complete(), DisposeToken);
            // Runs alongside the show: after 1300 ms the coin count-up starts, and a failure in it
            // completes the presenter.
            _delayWrapper.Delay(PopupIntroAnimTime).Then(() => AnimateCoinsReward(), DisposeToken).Catch(ex => Complete(), Unit.Nothing, DisposeToken);

            return Unit.Nothing;
        }

        private async Task<Unit> CreateView(SetCompletedRewardsType rewardsType)
        {
            // DisposeToken stops the load if the presenter is disposed first.
            _setCompletedView = await _shinySetCompletedViewFactory.CreateShinySetCompletedView(rewardsType, DisposeToken);
            // A null view comes from the factory's default case for a rewards type it does not
            // handle.
            if (_setCompletedView == null)
            {
                Log.Error("ShinySetcompleted view were not created");
                Complete();
            }
            return Unit.Nothing;
        }

        private async Task<Unit> InitializeComponents(SetCompletedRewardsType rewardsType)
        {
            _webImageNodeFactory.CreateAndAttach(_setCompletedView.LogoContainer, _setCompletionInfo.LogoUrl);
            // The amount stays blank until the count-up writes its first value.
            _setCompletedView.SetCoinsReward(string.Empty);
            if (rewardsType == SetCompletedRewardsType.ExtraRewards)
            {
                // Only views that implement the extra rewards interface have the additional prize
                // container; for any other view the extra rewards component is not attached, even
                // for the ExtraRewards type.
                var extraRewardsView = _setCompletedView as IShinySetCompletedExtraRewardsView; 
                if (extraRewardsView != null)
                {
                    _extraRewards.AttachToView(extraRewardsView.ExtraRewards);
                    await _extraRewards.Initialize(extraRewardsView.SceneGame, _setCompletionInfo);
                }
            }
            // Attached last so that CoinsTarget and the transition are available before any click
            // can start the collect router.
            _setCompletedCollect.AttachToView(_setCompletedView);
            return Unit.Nothing;
        }

        private async Task<Unit> ShowPopup()
        {
            await _childViewContext.Show(_setCompletedView, DisposeToken);
            return Unit.Nothing;
        }

        private Task<Unit> AnimateCoinsReward()
        {
            // Drives the count-up from the scene's frame pulse, from 0 to CoinsReward over 800 ms;
            // for a 5000 reward the callback receives values rising from 0 to 5000, each formatted
            // by ToCommaSeparatedString into the amount text.
            return _progressAnimator.AnimateAsync(_setCompletedView.SceneGame.FramePulse, 0, _setCompletionInfo.CoinsReward,
                RewardAnimationDuration, DisposeToken, (value) =>
                {
                    string strValue = value.ToCommaSeparatedString();
                    _setCompletedView.SetCoinsReward(strValue);
                });
        }

        /// <summary>
        /// Both buttons lead here; unsubscribing first means a second click, on either button,
        /// cannot start a second collect flow.
        /// </summary>
        private void CollectRewards()
        {
            Unsubscribe();
            // Errors from the collect flow are dropped, and the presenter completes after the flow
            // whether or not it failed.
            CollectFlow()
            .Catch(ex => { }, Unit.Nothing, DisposeToken)
            .Then(x => Complete(), DisposeToken);
        }

        private async Task<Unit> CollectFlow()
        {
            // The collect component and child context are registered as externally owned, so the
            // router's scope does not dispose them; this presenter disposes the child context in
            // OnDispose.
            await AddChild<ShinySetCompletedCollectRouter, SetCompletionInfo>(_setCompletionInfo, b =>
            {
                b.RegisterInstance(_setCompletedCollect).As<IShinySetCompletedCollect>().ExternallyOwned();
                b.RegisterInstance(_childViewContext).As<IViewContext>().ExternallyOwned();
            })
            .Observe();

            return Unit.Nothing;
        }

        /// <summary>
        /// Both events share one handler, so whichever button fires first starts the collect.
        /// </summary>
        private void Subscribe()
        {
            _setCompletedView.CollectClicked += CollectRewards;
            _setCompletedView.CloseClicked += CollectRewards;
        }

        private void Unsubscribe()
        {
            // The view is null when creation failed, and OnDispose still calls this in that case.
            if (_setCompletedView != null)
            {
                _setCompletedView.CollectClicked -= CollectRewards;
                _setCompletedView.CloseClicked -= CollectRewards;
            }
        }
    }
}
