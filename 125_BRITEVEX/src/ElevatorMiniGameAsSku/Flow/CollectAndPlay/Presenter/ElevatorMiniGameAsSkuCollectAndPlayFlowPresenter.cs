/*
 * Runs the collect-and-play flow for one hero-power bonus. It checks that the bonus has a SKU unit
 * and that its hero's game is available, loads the play-now popup assets and shows the popup. It
 * then collects the bonus, refreshes bonuses and runs the play flow with data from the collect
 * response. The steps run in order as one Observable chain; a step that ends the flow calls
 * Complete(), and CollectAndRefresh and PlayGame check Completed before doing anything. Any
 * exception in the chain shows a something-went-wrong popup and completes the flow.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using Newtonsoft.Json;
using SF.Common;
using SF.Common.Logging;
using SF.Common.View.Communication;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.PlayNow.Presenter;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Command;
using BRITEVEX.ElevatorMiniGameAsSku.Flow.GameUnavailable.Model;
using BRITEVEX.ElevatorMiniGameAsSku.Root.Model;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Viper;
using BRITEVEX.UserBonuses.API;

namespace BRITEVEX.ElevatorMiniGameAsSku.Flow.CollectAndPlay.Presenter
{
    public class ElevatorMiniGameAsSkuCollectAndPlayFlowPresenter : PresenterBase
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ElevatorMiniGameAsSkuCollectAndPlayFlowPresenter));

        private readonly string _bonusId;
        private readonly IUserBonusService _userBonusService;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IElevatorMiniGameShowUnavailablePopupCommand _showUnavailablePopupCommand;

        private UserBonuses.API.Model.UserBonuses.CollectUserBonusResponse _collectBonusResponse;

        public ElevatorMiniGameAsSkuCollectAndPlayFlowPresenter(string bonusId,
            IUserBonusService userBonusService,
            GenericCommandProxy commandProxy, 
            IObservableViewContext observableViewContext,
            IElevatorMiniGameShowUnavailablePopupCommand showUnavailablePopupCommand)
        {
            _bonusId = bonusId;
            _userBonusService = userBonusService;
            _commandProxy = commandProxy;
            _observableViewContext = observableViewContext;
            _showUnavailablePopupCommand = showUnavailablePopupCommand;
        }

        protected override Task OnInitialize()
        {
            Observable.FromAsync(CheckHeroAvailability)
                .Then(LoadPopupResource, DisposeToken)
                .Then(ShowPlayNowPopup, DisposeToken)
                .Then(CollectAndRefresh, DisposeToken)
                .Then(PlayGame, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);

            return Task.FromResult(Unit.Nothing);
        }

        private async Task<Unit> CheckHeroAvailability()
        {
            var bonus = _userBonusService.GetBonusInfo(BonusTypeId.HeroPower, _bonusId);
            // A missing bonus, a null SkuUnits list or a null first unit completes the flow with
            // no popup; an empty list makes First() throw, which the chain sends to OnException.
            var sku = bonus?.SkuUnits?.First();
            if (sku == null)
            {
                Complete();
                return Unit.Nothing;
            }

            var heroId = bonus.SkuUnits.First().skuData.heroId;

            // Asks the HeroGameCore module, through the command proxy, whether the hero's game is
            // available, passing the int hero id and expecting a bool.
            if (!await _commandProxy.Execute<bool, int>("BRITEVEX.HeroGameCore",
                "IsHeroGameAvailable", heroId))
            {
                Log.Info(LogCategory.Feature | LogCategory.Api,
                    $"The games for heroId {heroId} is not available now.");
                await _showUnavailablePopupCommand.Execute(GameUnavailablePopupType.GameUnavailable, DisposeToken);
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> LoadPopupResource()
        {
            // The child completes with the loader's result, so false means the popup assets did
            // not load.
            if (!await AddChild<Loading.Presenter.ElevatorMiniGamePlayNowPopupLoadingPresenter>().ObserveWithResult())
            {
                Log.Error("Resource for ElevatorMiniGamePlayNowPopup was not loaded.");
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> ShowPlayNowPopup()
        {
            // Only the popup's start button gives true; closing, cancelling or a failure gives
            // false, and CollectAndRefresh then skips collecting because the flow is completed.
            if (!await AddChild<ElevatorMiniGamePlayNowPopupPresenter>().ObserveWithResult())
            {
                Complete();
            }

            return Unit.Nothing;
        }

        private async Task<Unit> CollectAndRefresh()
        {
            if (Completed)
            {
                return Unit.Nothing;
            }

            // The bonus is collected only after the player chose to play.
            _collectBonusResponse =
                await _userBonusService.Collect(_bonusId,
                    BonusTypeId.HeroPower, silent: true);
            if (_collectBonusResponse == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, $"The collecting {_bonusId} bonus returned null.");
                // A null response is shown to the player in the current view context before the
                // flow completes, and bonuses are not refreshed.
                await _showUnavailablePopupCommand.Execute(GameUnavailablePopupType.SomethingWasWrong, DisposeToken, _observableViewContext.ViewContext, true);
                Complete();
                return Unit.Nothing;
            }

            await _userBonusService.Refresh();

            return Unit.Nothing;
        }

        private async Task<Unit> PlayGame()
        {
            if (Completed)
            {
                return Unit.Nothing;
            }

            // PlayGame needs the first SKU result, its skuData and its RewardResult; if any is
            // missing, the flow completes without playing. An empty SkuUnitResults list makes
            // First() throw instead.
            if (_collectBonusResponse?.SkuUnitResults?.First() == null ||
                _collectBonusResponse.SkuUnitResults.First().SkuUnit?.skuData == null ||
                _collectBonusResponse.SkuUnitResults.First().RewardResult == null)
            {
                Complete();
                return Unit.Nothing;
            }

            var sku = _collectBonusResponse.SkuUnitResults.First();
            // The template names only gameType, so only that field is read from the JSON text of
            // RewardResult.Result; for {"gameType":"x","coins":5} the value is "x".
            var definition = new { gameType = string.Empty };
            var deserializedCoinPrizeResult = JsonConvert.DeserializeAnonymousType(sku.RewardResult.Result.ToString(), definition);

            // The last argument is the string "SkuBonusActivation", taken from the enum member
            // name through nameof.
            var data = new MiniGamePlayTriggerData(_collectBonusResponse.BonusId,
                sku.SkuUnit.skuData.heroId, deserializedCoinPrizeResult.gameType, nameof(BRITEVEX.Bonuses.API.Models.BonusTypeId.SkuBonusActivation));

            // Waits for the play flow to finish, so Complete in the chain runs only afterwards.
            await AddChild<Play.Presenter.ElevatorMiniGameAsSkuPlayFlowPresenter, MiniGamePlayTriggerData>(data).Observe();

            return Unit.Nothing;
        }

        private async Task<Unit> OnException(Exception e)
        {
            Log.Error(LogCategory.Feature | LogCategory.Api,
                "Elevator miniGame as Sku collect and play flow completed with Exception", e);

            // The player sees the error popup before the flow completes.
            await _showUnavailablePopupCommand.Execute(GameUnavailablePopupType.SomethingWasWrong, DisposeToken, _observableViewContext.ViewContext, true);

            Complete();

            return Unit.Nothing;
        }

        protected override void OnDispose()
        {
        }
    }
}
