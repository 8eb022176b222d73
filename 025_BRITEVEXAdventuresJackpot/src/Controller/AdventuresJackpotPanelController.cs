/*
 * Builds and shows the adventures jackpot panel on a machine and animates it when the total bet
 * rises. OnStart runs an asynchronous chain: it requests the selected adventures chapter over the
 * event bus, activates that chapter's jackpot instance in the prize pool repository, reads the
 * repository's jackpot model, loads the remote panel assets, creates the presenter with its view
 * and finally adds the view to the canvas. Each check in the chain stores what later steps read,
 * such as the chapter data used by ShowPanel and the presenter used by the bet handler and
 * SetAvailableJackpotsAmount. Any exception in the chain is logged and completes the controller
 * with false.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using EventBus.Request.Publish;
using Monosyne;
using Monosyne.Components;
using Monosyne.Ext;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AdventuresJackpot.API.JackpotPanel;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AdventuresJackpot.View.Machine;
using BRITEVEX.AdventuresJackpot.View.Presenter;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotPanelController : UIControllerWithResultBase<bool>, ISwitchableJackpotPanel
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresJackpotPanelController));

        /// <summary>
        /// Tolerance for treating the stored bet as zero, which marks that no bet has been seen
        /// yet.
        /// </summary>
        private const double Precision = 0.01;

        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IPrizePoolRepository _prizePoolRepository;
        private readonly IEventBusService _eventBusService;

        private AdventuresJackpotPanelPresenter _adventuresJackpotPanelPresenter;
        /// <summary>
        /// Set through WithData and read only in ShowPanel, so it must be given before the start
        /// chain reaches that step.
        /// </summary>
        private bool _isMinimizable;
        private AdventuresSelectedChapterData _chapterData;
        private IDisposable _subscriptionToken;
        private double _currentBet;

        /// <summary>
        /// The presenter counts as usable only once its view exists; the bet animation is skipped
        /// until then.
        /// </summary>
        private bool IsPresenterValid => _adventuresJackpotPanelPresenter?.View != null;

        public AdventuresJackpotPanelController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler,
            IPrizePoolRepository prizePoolRepository, IEventBusService eventBusService) : base(uiFactory,
            overlayFactory)
        {
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _prizePoolRepository = prizePoolRepository;
            _eventBusService = eventBusService;
        }

        public void WithData(bool isMinimizable)
        {
            _isMinimizable = isMinimizable;
        }

        /// <summary>
        /// Calls made before the presenter is created are dropped, not queued.
        /// </summary>
        public void SetAvailableJackpotsAmount(int jackpotsAmount)
        {
            _adventuresJackpotPanelPresenter?.SetJackpotsAmount(jackpotsAmount);
        }

        protected override void OnInitialize()
        {
            // The token is kept so OnDispose can end the subscription.
            _subscriptionToken = _eventBusService.Subscribe<double>("BRITEVEX.Machines:MachinesActivity",
                "TotalBetChanged", OnTotalBetChanged);
        }

        private void OnTotalBetChanged(double bet)
        {
            // The first bet only seeds the baseline. Example: a change from 0 to 10 stores 10
            // silently, 10 to 20 plays the animation, and 20 to 5 just stores 5.
            if (_currentBet.IsInsignificant(Precision))
            {
                _currentBet = bet;
                return;
            }

            if (_currentBet < bet && IsPresenterValid)
            {
                _adventuresJackpotPanelPresenter.ShowBetIncreaseAnimation();
            }

            _currentBet = bet;
        }

        protected override void OnStart()
        {
            Observable.FromAsync(GetDifficultyData)
                .ThenIf(IsDifficultyValid, GetJackpotInfo, null, StopToken)
                .ThenIf(IsInfoValid, LoadAssets, false, StopToken)
                .ThenIf(AssetsLoaded, CreatePresenter, null, StopToken)
                .ThenIf(IsPresenterCreated, ShowPanel, false, StopToken)
                .Catch(OnException, false, StopToken);
        }

        private bool IsDifficultyValid(AdventuresSelectedChapterData data)
        {
            if (data == null)
            {
                return false;
            }

            _chapterData = data;
            // Activating the mission's instance makes the repository's JackpotModel point at this
            // chapter's jackpot, which GetJackpotInfo reads next.
            _prizePoolRepository.ActivateJackpotInstance(_chapterData.MissionUid);

            return true;
        }

        private Task<bool> ShowPanel()
        {
            _adventuresJackpotPanelPresenter.ViewContainer.Initialize();
            // The view is added only after its container is initialized; SetData then receives the
            // minimizable flag and the chapter's selected difficulty.
            Canvas.AddChild(_adventuresJackpotPanelPresenter.View as AdventuresJackpotPanel);
            _adventuresJackpotPanelPresenter.SetData(_isMinimizable, _chapterData.SelectedDifficulty);
            return Task.FromResult(true);
        }

        private void OnException(Exception e)
        {
            Log.Error($"Exception happened: {e}");
            Complete(false);
        }

        private async Task<AdventuresSelectedChapterData> GetDifficultyData()
        {
            try
            {
                return await _eventBusService.PublishRequest<AdventuresSelectedChapterData>(
                        "BRITEVEX.Adventures", "GetAdventuresData",
                        new UnitSerializable(), StopToken)
                    .Task;
            }
            catch (EventBusNoSubscribersException)
            {
                Log.Error("Failed to get selected difficulty id");
                return null;
            }
        }

        private bool IsPresenterCreated(AdventuresJackpotPanelPresenter presenter)
        {
            _adventuresJackpotPanelPresenter = presenter;
            return IsPresenterValid;
        }

        private Task<AdventuresJackpotPanelPresenter> CreatePresenter()
        {
            return _presenterFactory.CreateWithViewAsync<AdventuresJackpotPanelPresenter, AdventuresJackpotPanel>(StopToken, false);
        }

        private bool AssetsLoaded(bool result)
        {
            if (!result)
            {
                Log.Error(LogCategory.Feature, $"AdventuresJackpot: Panel resources not loaded");
            }

            return result;
        }

        private Task<bool> LoadAssets()
        {
            // Requests the full feature bundle without waiting, while the chain waits only for the
            // panel bundle it needs to build the view.
            _assetsHandler.RequestResources("adventures_jackpot_all");

            return _assetsHandler.RequestAndWait("adventures_jackpot_panel", StopToken);
        }

        private bool IsInfoValid(CommunalJackpotModel info)
        {
            // Also rejects the Empty placeholder, which the repository holds when no jackpot
            // matches the active instance.
            return info != null && info != CommunalJackpotModel.Empty;
        }

        private Task<CommunalJackpotModel> GetJackpotInfo()
        {
            return Task.FromResult(_prizePoolRepository.JackpotModel);
        }

        protected override void OnStop()
        {
        }
        
        /// <summary>
        /// Detaches the panel from the canvas only if a presenter with a container was created,
        /// then ends the bet subscription.
        /// </summary>
        protected override void OnDispose()
        {
            if (_adventuresJackpotPanelPresenter?.ViewContainer != null)
            {
                Canvas.RemoveChild(_adventuresJackpotPanelPresenter.ViewContainer);
            }

            _subscriptionToken.DisposeIfNotNull();
        }
    }
}
