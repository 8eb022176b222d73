/*
 * Shows a popup summarising raids the player has not yet acknowledged, then acknowledges them with
 * the service. ShowRaidUpdatesIfNeeded returns without loading anything when the repository has no
 * raid update model. Otherwise it loads "casino_guard_raids_update" and attaches a timer counting
 * to the challenge end time plus an auto-close presenter. It fills in rewards through
 * SetupRewards, waits on the popup allowance monitor and shows the popup modally. Afterwards it
 * sends AcknowledgeRaid with the challenge id and LastSeenRaidIndex. Complete(Unit.Nothing) runs
 * in the finally block on every exit, including the early return.
 */
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Tools;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoGuard.Analytics;
using BRITEVEX.CasinoGuard.Command;
using BRITEVEX.CasinoGuard.Exception;
using BRITEVEX.CasinoGuard.Model;
using BRITEVEX.CasinoGuard.PopupAllowance.Service.Interface;
using BRITEVEX.CasinoGuard.Raid.Presenter;
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.CasinoGuard.Raid.View;
using BRITEVEX.CasinoGuard.Service;
using BRITEVEX.CasinoGuard.Service.Interface;
using BRITEVEX.CasinoGuard.Utils.AutoClosePresenter;
using BRITEVEX.CasinoGuard.Utils.CoinsRecountPresenter;
using BRITEVEX.CasinoGuard.Utils.CountdownPresenter;
using BRITEVEX.CasinoGuard.Utils;
using BRITEVEX.Presenters.Presenter;
using XLog;

namespace BRITEVEX.CasinoGuard.Raid.Controller 
{
    public class CasinoGuardRaidUpdatesController : ControllerWithResultBase<Unit> 
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(CasinoGuardRaidUpdatesController));
        

        private readonly ICasinoGuardViewFactory _viewFactory;
        private readonly ICasinoGuardPopupAllowanceMonitor _allowanceMonitor;
        private readonly IObservableViewContext _viewContext;
        private readonly ICasinoGuardService _service;
        private readonly IPresenterFactory _presenterFactory;
        private readonly ICommandFactory _commandFactory;
        private readonly ICasinoGuardSettings _settings;
        private readonly CasinoGuardAnalytics _analytics;
        private readonly CasinoGuardChallengeRepository _challengeRepository;

        public CasinoGuardRaidUpdatesController(
            ICasinoGuardViewFactory viewFactory,
            ICasinoGuardPopupAllowanceMonitor allowanceMonitor, 
            IObservableViewContext viewContext,
            ICasinoGuardService service,
            IPresenterFactory presenterFactory,
            ICommandFactory commandFactory,
            ICasinoGuardSettings settings,
            CasinoGuardAnalytics analytics, 
            CasinoGuardChallengeRepository challengeRepository)
        {
            _viewFactory = viewFactory;
            _allowanceMonitor = allowanceMonitor;
            _viewContext = viewContext;
            _service = service;
            _presenterFactory = presenterFactory;
            _commandFactory = commandFactory;
            _settings = settings;
            _analytics = analytics;
            _challengeRepository = challengeRepository;
        }

        protected override void OnInitialize()
        {
        }

        protected override async void OnStart()
        {
            try
            {
                await ShowRaidUpdatesIfNeeded();
            }
            catch (CasinoGuardResourceException e)
            {
                Log.Error(e.Message ?? "");
            }
            catch (System.OperationCanceledException e)
            {
                Log.Info($"Controller start cancelled, stack trace = {e.StackTrace}");
            }
            finally
            {
                Complete(Unit.Nothing);
            }
        }

        private async Task ShowRaidUpdatesIfNeeded()
        {
            // When the repository has no update model, nothing is loaded or acknowledged; OnStart
            // still completes through its finally block.
            if (!_challengeRepository.TryGetRaidUpdateModel(out var updatesModel))
            {
                Log.Info("No raids missed. Skipping raid updates popup");
                return;
            }

            // The view is disposed when the block below exits, after the acknowledgement or on any
            // exception.
            var view = await _viewFactory.LoadAndCreate<CasinoGuardRaidsUpdatePopup>("casino_guard_raids_update", StopToken);
            using (view)
            {
                // The timer counts toward the challenge's EndTimeUtc, not toward the next raid. No
                // reference to this presenter is kept.
                _presenterFactory
                    .CreateWithParam<CasinoGuardTimerPresenter, ICasinoGuardTimerView,
                        CasinoGuardTimerPresenterParams>(view,
                        new CasinoGuardTimerPresenterParams(_challengeRepository.ChallengeModel.EndTimeUtc));

                // This auto-close presenter is not stored, because this controller has no purchase
                // that would need to stop it.
                _presenterFactory.CreateWithParam<CasinoGuardAutoClosePresenter, ICasinoGuardAutoCloseablePopup,
                    CasinoGuardAutoCloseParameters>(view,
                    new CasinoGuardAutoCloseParameters(_settings.AutoCloseRaidUpdatesSec));

                // Rewards are set up before the allowance wait, so the popup is complete by the
                // time it is allowed to show.
                await SetupRewards(view, updatesModel);
                
                await _allowanceMonitor.WaitShowingAllowance(StopToken);

                view.Opened += TrackImpression;
                await _viewContext.ViewContext.ShowModal<Unit, AbstractNode>(view, StopToken);
                view.Opened -= TrackImpression;
                
                // The acknowledgement is sent only if the controller is still running when the
                // modal ends. A stop before this point leaves the raid unacknowledged.
                StopToken.ThrowIfCancellationRequested();
                
                // Sends the challenge id and LastSeenRaidIndex as they are in the repository at
                // this moment, under StopToken.
                await _service.AcknowledgeRaid(_challengeRepository.ChallengeModel.ChallengeId,
                    _challengeRepository.ChallengeModel.LastSeenRaidIndex, StopToken);
            }
        }
        
        private void TrackImpression()
        {
            _analytics.TrackRaidUpdates();
        }
       
        /// <summary>
        /// The layout depends on UpdateType: FullyProtected shows only the unchanged current
        /// rewards, and any other type shows previous and current rewards with a coin recount
        /// between them.
        /// </summary>
        private async Task SetupRewards(CasinoGuardRaidsUpdatePopup view, CasinoGuardRaidUpdatesModel updatesModel)
{
    // The used jars and update type are passed to this presenter, which the branches below fill
    // with icons and counts.
    var rewardsPresenter = _presenterFactory
        .CreateWithParam<CasinoGuardRaidUpdatesPresenter, ICasinoGuardRaidUpdatesView,
            CasinoGuardRaidUpdatePresenterParams>(view,
            new CasinoGuardRaidUpdatePresenterParams(updatesModel.UsedJars, updatesModel.UpdateType));

    // Reward entries whose SkuId converts to zero are left out before the icons are built. The
    // same filter is applied to the previous rewards below.
    var rewardIconNodes = await _commandFactory
        .Get<CasinoGuardGetSkuIconsListCommand>()
        .CreateStashIcons("casino_guard_raid", 
            _challengeRepository.ChallengeModel.Rewards.Where(r => (ulong) r.SkuId != 0).ToArray(), 
            StopToken);
    
    // For FullyProtected, the current rewards go into the previous-reward slot and the previous
    // count is set to the current coin total, so no recount presenter is created.
    if (updatesModel.UpdateType == CasinoGuardRaidUpdateType.FullyProtected)
    {
        rewardsPresenter.AddIconsToPreviousReward(rewardIconNodes);
        rewardsPresenter.SetPreviousCountAmount(_challengeRepository.ChallengeModel.Rewards.GetCoins());
    }
    else
    {
        // For other update types, the current rewards fill the current slot and the previous slot
        // gets the update model's PreviousRewards.
        rewardsPresenter.AddIconsToCurrentReward(rewardIconNodes);
        
        rewardsPresenter.SetPreviousCountAmount(updatesModel.PreviousRewards.GetCoins());
        var iconsForPreviousReward = await _commandFactory
            .Get<CasinoGuardGetSkuIconsListCommand>()
            .CreateStashIcons("casino_guard_raid",
                updatesModel.PreviousRewards.Where(r => (ulong) r.SkuId != 0).ToArray(),
                StopToken);
        rewardsPresenter.AddIconsToPreviousReward(iconsForPreviousReward);
        
        // The recount animates from the previous coin total to the current one, for example from
        // 800 to 500 over the configured milliseconds. It is created only in this branch.
        _presenterFactory
            .CreateWithParam<CasinoGuardCoinsRecountPresenter, ICasinoGuardCoinsRecountView,
                CasinoGuardCoinsRecountParameters>(view,
                new CasinoGuardCoinsRecountParameters(updatesModel.PreviousRewards.GetCoins(),_challengeRepository.ChallengeModel.Rewards.GetCoins(), _settings.CoinsRecountAnimationTimeMs));
    }
}


        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
        }
    }
}
