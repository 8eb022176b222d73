/*
 * Runs one wheel mini game from fetching its setup to paying out its reward, and finishes with a
 * bool result. OnStart chains the setup steps: it fetches the mini game info, loads the wheel
 * assets, creates the wheel presenter, fills the wheel, asks the event bus for the selected
 * chapter data, customizes the wheel and then shows the popup. A click on the wheel's play button
 * starts a second chain. That chain plays the game on the service, spins the wheel to the returned
 * wedge, shows the prize or jackpot popup and then runs any extra pachinko reward. The steps share
 * state through fields that earlier steps write and later steps read, so WithData must be called
 * before the controller starts.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Exceptions;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.AdventuresJackpot.Command;
using BRITEVEX.AdventuresJackpot.PrizePools;
using BRITEVEX.AdventuresJackpot.View.Popup;
using BRITEVEX.AdventuresJackpot.View.Presenter;
using BRITEVEX.CommunalJackpot.API.Enum;
using BRITEVEX.CommunalJackpot.API.Model;
using BRITEVEX.CommunalJackpot.API.Service;
using SF.Common;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AdventuresJackpot.Contracts;
using BRITEVEX.AdventuresJackpot.API.Enum;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.AdventuresJackpot.Controller
{
    public class AdventuresJackpotPlayMiniGameController: UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventuresJackpotPlayMiniGameController));
        
        private readonly ICommunalJackpotService _communalJackpotService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IControllerRunner _controllerRunner;
        private readonly ICommandFactory _commandFactory;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IPrizePoolRepository _prizePoolRepository;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// Set by IsPresenterCreated; IsPresenterValid guards its use in the final show step and in
        /// OnDispose, since the view may never have been created.
        /// </summary>
        private AdventuresJackpotWheelMiniGamePresenter _miniGamePresenter;
        private string _miniGameId = string.Empty;
        private int _priority;
        private bool IsPresenterValid => _miniGamePresenter?.View != null;

        /// <summary>
        /// The info model is stored by IsModelValid and read again when spinning and when choosing
        /// a popup; the result model is stored by IsPlayModelValid and holds the outcome of one
        /// play.
        /// </summary>
        private CommunalJackpotMiniGameInfoModel _miniGameModel;
        private CommunalJackpotMiniGameResultModel _playMiniGameModel;
        private AdventuresSelectedChapterData _data;

        private LaunchSource _launchSource;

        public AdventuresJackpotPlayMiniGameController(
            IUIFactory uiFactory, 
            IOverlayFactory overlayFactory, 
            ICommunalJackpotService communalJackpotService,
            IPresenterFactory presenterFactory,
            IRemoteAssetsHandler assetsHandler,
            IControllerRunner controllerRunner, 
            ICommandFactory commandFactory, 
            IBalanceProvider balanceProvider, 
            IEventBusPublisher eventBusPublisher,
            IPrizePoolRepository prizePoolRepository, 
            GenericCommandProxy commandProxy)
            : base(uiFactory, overlayFactory)
        {
            _communalJackpotService = communalJackpotService;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _controllerRunner = controllerRunner;
            _commandFactory = commandFactory;
            _balanceProvider = balanceProvider;
            _eventBusPublisher = eventBusPublisher;
            _prizePoolRepository = prizePoolRepository;
            _commandProxy = commandProxy;
        }

        /// <summary>
        /// Must run before OnStart, which reads the mini game id; priority sets the wheel's look in
        /// SetDataOnWheel and the launch source is passed to the customize command.
        /// </summary>
        public void WithData(string miniGameId, int priority, LaunchSource launchSource) 
        {
            _miniGameId = miniGameId;
            _priority = priority;
            _launchSource = launchSource;
        }
        
        protected override void OnInitialize() { }

        protected override void OnStart() 
        {
            // As used here, each ThenIf hands the previous result to its predicate and runs the
            // next step only when the predicate returns true, otherwise passing on the given
            // fallback value. Several predicates also store the result into a field and call
            // Complete(false) on rejection. Catch sits before the last step, so an exception in
            // any earlier step is logged and completes the controller with false.
            Observable.FromAsync(GetMiniGameInfo)
                .ThenIf(IsModelValid, LoadResources, false, StopToken)
                .ThenIf(AreResourcesLoaded, CreatePresenter, null, StopToken)
                .ThenIf(IsPresenterCreated, SetDataOnWheel, false, StopToken)
                .ThenIf(isWheelReady => isWheelReady, GetDifficultyData, null, StopToken)
                .ThenIf(IsDataValid, CustomizeWheel, false, StopToken)
                .Catch(OnException, false, StopToken)
                .ThenIf(customizationResult => IsCustomizationSuccessful(customizationResult) && IsPresenterValid, ShowPopup, new OperationResult<Unit>(), StopToken);
        }

        private bool IsDataValid(AdventuresSelectedChapterData data)
        {
            // Stores the chapter data for CustomizeWheel; a null result from GetDifficultyData
            // stops the chain here.
            _data = data;
            return _data != null;
        }

        private async Task<AdventuresSelectedChapterData> GetDifficultyData()
        {
            try
            {
                // Only a missing subscriber is turned into null; any other exception from the
                // request propagates to the Catch in OnStart.
                return await _eventBusPublisher.PublishRequest<AdventuresSelectedChapterData>("BRITEVEX.Adventures", "GetAdventuresData", new UnitSerializable(), StopToken).Task;
            }
            catch(EventBusNoSubscribersException)
            {
                Log.Error("Failed to get selected adventures data");
                return null;
            }
        }

        private async Task<bool> CustomizeWheel()
        {
            // The overlay stays up for the whole awaited command and is disposed when the using
            // block ends, even if the command throws.
            using (OverlayFactory.Show(ViewContext))
            {
                return await _commandFactory.Get<IAdventuresJackpotCustomizeWheelCommand>().Execute(_launchSource, _data, _miniGameModel.AssetId, _miniGamePresenter.View, StopToken);
            }
        }

        private Task<OperationResult<Unit>> ShowPopup()
        {
            // The presenter's view is cast to the popup type it was created with in
            // CreatePresenter, then shown with the invisible showing behavior.
            return ViewContext.Show<Unit, AbstractNode>((AdventuresJackpotWheelMiniGamePopup)_miniGamePresenter.View, StopToken, SF.Common.UI.ViewContext.ShowingBehaviors<AbstractNode>.InvisibleShowingBehavior());
        }

        private void OnException(Exception e) 
        {
            // Shared by the Catch of both chains; logs the full exception text and ends the
            // controller with a false result.
            Log.Error($"Exception happened: {e}");
            Complete(false);
        }

        private Task<bool> SetDataOnWheel() 
        {
            _miniGamePresenter.SetDataOnWheel(_miniGameModel);
            _miniGamePresenter.SetWheelViewAccordingToPriority(_priority);
            // The play chain can only start through this handler; OnDispose removes the handler
            // again when the view exists.
            _miniGamePresenter.View.PlayButtonClicked += PopupOnPlayButtonClicked;
            return Task.FromResult(true);
        }
        
        private void PopupOnPlayButtonClicked() 
        {
            PlayWheelGame();
        }

        private void PlayWheelGame() 
        {                     
            // Runs once per play button click. As used here, a false from any step carries through
            // the remaining ThenIf steps and skips them, while Finally completes the controller
            // with true.
            Observable.FromAsync(PlayMiniGame)
                .ThenIf(IsPlayModelValid, PrepareRotationAnimation, false, StopToken)
                .Catch(OnException, false, StopToken)
                .ThenIf(animationPrepared => animationPrepared, StartRotationAnimation, false, StopToken)
                .ThenIf(animationsPlayed => animationsPlayed, ShowPrizePopup, false, StopToken)
                .ThenIf(popupWasShown => popupWasShown, HandleAdditionalPrizes, false, StopToken)
                .Finally(() => Complete(true));
        }

        private async Task<bool> HandleAdditionalPrizes()
        {
            // Sound is turned off before any pachinko round starts.
            _miniGamePresenter.TurnOffSound();
            string ballinkoReward = _playMiniGameModel.GetBallinkoReward;
            // A null or empty reward means no extra round; otherwise the reward string goes to the
            // pachinko command, and this method waits for that command before returning true.
            if (!string.IsNullOrEmpty(ballinkoReward))
            {
                await _commandProxy.Execute<PlayPachinkoParams>("PachinkoTopic", "PlayPachinko",
                    new PlayPachinkoParams(this, StopToken, ballinkoReward));
            }
            return true;
        }
        
        private Task<bool> PrepareRotationAnimation() 
        {
            // Must run before StartRotationAnimation, which spins using the same result circles.
            _miniGamePresenter.PrepareRotations(_playMiniGameModel.Circles, _miniGameModel.Circles);
            return Task.FromResult(true);
        }

        private Task<bool> StartRotationAnimation() 
        {
            // Without any winning circle the wheel still spins and lands on WedgeMinorCashMoney.
            CommunalJackpotWedgeType spinToWedgeType = CommunalJackpotWedgeType.WedgeMinorCashMoney;
            CommunalJackpotWinCircleModel winCircle = _playMiniGameModel.Circles.FirstOrDefault(c => c.Win);
            if (winCircle != null)
            {
                // A jackpot win spins to the wedge type the info model gives for circle 3, wedge
                // 0; any other win uses its own ids, so circle 1, wedge 4 resolves GetWedgeType(1,
                // 4).
                spinToWedgeType = _miniGameModel.IsJackpotWin(winCircle)
                    ? _miniGameModel.GetWedgeType(3, 0)
                    : _miniGameModel.GetWedgeType(winCircle.CircleId, winCircle.WedgeId);
            }

            // The bool from this task decides whether ShowPrizePopup runs.
            return _miniGamePresenter.StartRotations(_playMiniGameModel.Circles, spinToWedgeType);
        }

        
        private bool IsPresenterCreated(AdventuresJackpotWheelMiniGamePresenter presenter) 
        {
            // Stores the presenter before checking it; the chain continues only when both the
            // presenter and its view exist.
            _miniGamePresenter = presenter;
            return IsPresenterValid;
        }

        private Task<AdventuresJackpotWheelMiniGamePresenter> CreatePresenter() 
        {
            return _presenterFactory.CreateWithViewAsync<AdventuresJackpotWheelMiniGamePresenter, AdventuresJackpotWheelMiniGamePopup>(StopToken);
        }

        private bool AreResourcesLoaded(bool result) {
            // A false load result is logged, completes the controller with false and is returned
            // so the chain stops.
            if (!result) {
                Log.Error(LogCategory.Feature, "AdventuresJackpot: Wheel resources not loaded");
                Complete(false);
            }
            return result;
        }

        private bool IsCustomizationSuccessful(bool result)
        {
            // Evaluated before IsPresenterValid in the final predicate, so a failed customization
            // completes with false even when the view is gone.
            if (!result)
            {
                Log.Error(LogCategory.Feature, "AdventuresJackpot: Wheel customization error!");
                Complete(false);
            }
            return result;
        }
        
        Task<bool> LoadResources() {
            // The popup resources are only requested without waiting, while the chain waits for
            // the mini game resources and uses their bool as the load result.
            _assetsHandler.RequestResources("adventures_jackpot_popup");
            return _assetsHandler.RequestAndWait("adventures_jackpot_minigame", StopToken);
        }

        private bool IsModelValid(CommunalJackpotMiniGameInfoModel model) {
            _miniGameModel = model;
            // Rejects the shared Empty instance and any model the validator finds unfit; the field
            // is written first, so it holds the model even when rejected.
            bool isModelValid = _miniGameModel != CommunalJackpotMiniGameInfoModel.Empty && AdventuresJackpotValidator.IsModelValidForAdventuresJackpot(_miniGameModel);
            if (!isModelValid) {
                Log.Error(LogCategory.Feature, "AdventuresJackpot: Received CommunalJackpotMiniGameInfoModel is not acceptable for AdventuresJackpot");
                Complete(false);
            }

            return isModelValid;
        }
        
        async Task<CommunalJackpotMiniGameInfoModel> GetMiniGameInfo() {
            // Shows the overlay only while the service call is awaited.
            using (OverlayFactory.Show(ViewContext)) {
                return await _communalJackpotService.GetMiniGameInfo(_miniGameId);
            }
        }
        
        Task<CommunalJackpotMiniGameResultModel> PlayMiniGame() {
            // Each call plays the game on the service again with the same mini game id.
            return _communalJackpotService.PlayMiniGame(_miniGameId);
        }

        bool IsPlayModelValid(CommunalJackpotMiniGameResultModel model) {
            // Accepts any non-null result except the shared Empty instance; the field is written
            // even on rejection.
            bool isModelValid = model != null && model != CommunalJackpotMiniGameResultModel.Empty;
            if (!isModelValid) {
                Log.Error(LogCategory.Feature, "AdventuresJackpot: Received CommunalJackpotMiniGameInfoModel is not acceptable for AdventuresJackpot");
                Complete(false);
            }
            _playMiniGameModel = model;
            return isModelValid;
        }

        private Task<bool> ShowPrizePopup()
        {
            // Uses the same first winning circle as StartRotationAnimation; with none, the balance
            // is left unchanged and false skips HandleAdditionalPrizes.
            CommunalJackpotWinCircleModel winCircle = _playMiniGameModel.Circles.FirstOrDefault(c => c.Win);
            if (winCircle != null)
            {
                // Coins are added to the balance for every win, jackpot or not, before any popup
                // opens.
                UpdateBalance();

                var wedgeType = _miniGameModel.GetWedgeType(winCircle.CircleId, winCircle.WedgeId);
                if (_miniGameModel.IsJackpotWin(winCircle))
                {
                    // A jackpot win first writes the first returned prize pool into the repository
                    // and then needs a first reward for its amount; a missing reward returns
                    // false.
                    HandlePrizePoolsUpdates();
                    var reward = _playMiniGameModel.Rewards.FirstOrDefault();
                    if (reward == null)
                    {
                        Log.Error(LogCategory.Feature, "AdventuresJackpot: Failed to handle jackpot reward");
                        return Task.FromResult(false);
                    }
                    return _controllerRunner.Run<AdventuresJackpotWinJackpotController, bool>(this, c => c.WithData(reward.Amount, wedgeType));
                }
                
                // Non-jackpot prize images are keyed by circle and wedge; circle 2, wedge 5 gives
                // popupImage_2_5.
                string assetKey = $"popupImage_{winCircle.CircleId}_{winCircle.WedgeId}";
                return _controllerRunner.Run<AdventuresJackpotPrizeWinPopupController, bool>(this, c => c.WithData(_playMiniGameModel, _miniGameModel.AssetId, assetKey, wedgeType));
            }
            
            return Task.FromResult(false);
        }

        private void HandlePrizePoolsUpdates()
        {
            // Only the first prize pool is used; with none, the repository is not touched.
            var jackpotPrizePool = _playMiniGameModel.PrizePools.FirstOrDefault();
            if (jackpotPrizePool != null)
            {
                _prizePoolRepository.UpdateSinglePoolValue(jackpotPrizePool);
            }
        }

        private void UpdateBalance()
        {
            _balanceProvider.Balance.IncreaseBalance(_playMiniGameModel.GetCoinsAmount);
        }

        protected override void OnStop() { }
        protected override void OnDispose() {
            // Skipped when no view exists, because the play handler could only have been added
            // through an existing view.
            if (IsPresenterValid) {
                _miniGamePresenter.View.PlayButtonClicked -= PopupOnPlayButtonClicked;
                _miniGamePresenter.ViewContainer.Dispose();
            }
        }
    }
}
