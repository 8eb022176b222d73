/*
 * Runs the widget once: it loads the "slotoheroes" remote assets, creates the view and model and
 * registers them, and then feeds the model from three sources. The average bet comes from chip
 * data, the balance comes from a second-currency service, and other state comes from event-bus
 * messages about icon flights, the store, the pet book, spins and bet info. WithData must run
 * before start, because widget creation needs the registrator and the config values. Balance
 * changes are only cached and reach the model when an icon flight lands or the store closes. Every
 * subscription goes into one list that OnDispose releases, together with the plain event handlers.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Dal.Model.UniformRequest;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.EventBusExtensions.BetInfo;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Enum;
using BRITEVEX.SlotoHeroes.Data;
using BRITEVEX.SlotoHeroes.Data.Messaging;
using BRITEVEX.SlotoHeroes.ModulesReferences.Dto;
using BRITEVEX.SlotoHeroes.Service;
using BRITEVEX.SlotoHeroes.Utils;
using BRITEVEX.SlotoHeroes.View;
using BRITEVEX.Widgets.API;
using XLog;

namespace BRITEVEX.SlotoHeroes.Controller
{
    public class SlotoHeroesWidgetController : UIControllerBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("SlotoHeroesWidgetController", null);

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IEventBusService _eventBusService;
        private readonly ISlotoHeroesService _slotoHeroesService;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IChipsService _chipsService;
        /// <summary>
        /// Set by WithData and used both to register the widget and to unregister it in
        /// RemoveWidget.
        /// </summary>
        private IWidgetRegistrator _widgetRegistrator;

        /// <summary>
        /// Filters balance events so that only changes for this currency update the cache.
        /// </summary>
        private CurrencyId _currencyId;
        private string _averageBetKey;
        private string _secondCurrencyFormat;
        private bool _isFtueActive;
        private bool _started;

        /// <summary>
        /// The -1 sentinel makes the first real total bet (zero or more) always count as a change.
        /// </summary>
        private double _previousTotalBet = -1;
        private SlotoHeroesWidgetView _widgetView;
        private SlotoHeroesWidgetModel _widgetModel;
        /// <summary>
        /// False until the bet indicator has been shown once; the first display takes a different
        /// call shape.
        /// </summary>
        private bool _isTotalBetShowed;
        /// <summary>
        /// The latest balance for _currencyId; it is pushed to the model only at the moments chosen
        /// in OnFlyEnded and OnInGameStoreClosed.
        /// </summary>
        private double _balance;
        
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public SlotoHeroesWidgetController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IRemoteAssetsHandler assetsHandler, 
                                           IEventBusService eventBusService, ISlotoHeroesService slotoHeroesService, ISecondCurrencyBalanceService balanceService, IChipsService chipsService) : base(uiFactory, overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _eventBusService = eventBusService;
            _slotoHeroesService = slotoHeroesService;
            _balanceService = balanceService;
            _chipsService = chipsService;
            _started = false;
        }

        protected override void OnInitialize() { }

        protected override async void OnStart()
        {
            // A second start returns here, so the assets are requested and the widget is created
            // at most once.
            if (_started == true)
            {
                return;
            }
            _started = true;

            var isLoaded = await _assetsHandler.RequestAndWait("slotoheroes", StopToken);
            // The controller can be stopped or disposed while the load is awaited, so nothing
            // continues once it is no longer alive.
            if (!IsControllerAlive)
                return;

            if (!isLoaded)
            {
                Log.Error(LogCategory.Feature | LogCategory.Resources, "Resources not loaded");
                return;
            }

            // The returned Task is not awaited; CreateWidget catches and logs its own creation
            // failures.
            CreateWidget();
        }

        protected override void OnStop() {}

        protected override void OnDispose()
        {
            // This runs even if InitBalanceLogic never did, which is harmless because removing a
            // handler that was never added has no effect in C#.
            _balanceService.OnBalanceChanged -= CacheBalance;

            // The model is null if the widget was never created, so its handlers are only detached
            // when it exists.
            if (_widgetModel != null)
            {
                _widgetModel.OnOpenStoreBtnClicked -= OpenStore;

                _widgetModel.OnBuyTooltipOpened -= BuyTooltipOpened;
                _widgetModel.OnBuyTooltipClosed -= BuyTooltipClosed;
            }

            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        public SlotoHeroesWidgetController WithData(IWidgetRegistrator requestWidgetRegistrator, SlotoHeroesWidgetConfigModel widgetConfig, bool isFtueActive)
        {
            _widgetRegistrator = requestWidgetRegistrator;
            // The config key is cast straight to the enum, so it must be a valid CurrencyId value.
            _currencyId = (CurrencyId)widgetConfig.SecondCurrencyKey;
            _averageBetKey = widgetConfig.AverageBetKey;
            _secondCurrencyFormat = widgetConfig.SecondCurrencyFormat;
            _isFtueActive = isFtueActive;
            
            return this;
        }

        /// <summary>
        /// Order matters: the model must exist before the average bet, balance and indicator steps
        /// use it. If the view fails to create, the steps below are skipped.
        /// </summary>
        private async Task CreateWidget()
        {
            Log.Info(LogCategory.Feature | LogCategory.Create, "Create widget");
            
            if (IsControllerAlive == false)
                return;

            try
            {
                // The model is created before the view await, so a failed view creation still
                // leaves a model behind, but the return in the catch stops all later setup.
                _widgetModel = new SlotoHeroesWidgetModel();
                _widgetView = await UIFactory.CreateAndInitializeAsync<SlotoHeroesWidgetView>(StopToken);
                _widgetView.SetSecondCurrencyFormat(_secondCurrencyFormat);
                
                // Liveness is checked again after the await; only a live controller with a view
                // wires the click and registers the pair.
                if (IsControllerAlive && _widgetView != null)
                {
                    _widgetView.WidgetClicked += OnWidgetClicked;
                    
                    _widgetRegistrator.RegisterWidget<SlotoHeroesWidgetModel, SlotoHeroesWidgetView>(_widgetView, _widgetModel);
                }
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature | LogCategory.Create, $"Can not create SlotoHeroes widget view", e);
                return;
            }

            if (IsControllerAlive == false)
                return;

            // The three Init calls are not awaited: InitAverageBet continues on its own after its
            // chips request, while the balance and bet-indicator setup run straight away.
            TryShowFtueTooltip();
            
            InitAverageBet();
            InitBalanceLogic();
            InitBetIndicator();
        }

        private async Task InitAverageBet()
        {
            // If the fetch throws, the value stays 0, so the model still gets a value and the
            // live-update subscription is still made.
            double averageBet = 0;
            try
            {
                averageBet = await GetAverageBet();
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature, "Can not get AverageBet.", e);
            }

            if (!IsControllerAlive)
                return;

            _widgetModel.SetAverageBet(averageBet);
            // The live subscription starts only after the initial value has been set, so an
            // earlier snapshot cannot overwrite a newer update.
            SubscribeAverageBetUpdate();
        }

        private async Task<double> GetAverageBet()
        {
            ChipsRawDataDto data = await _chipsService.GetRawDataByNativeName(new []{ _averageBetKey });
            return ConvertToAverageBet(data);
        }

        private double ConvertToAverageBet(ChipsRawDataDto chipsRawDataDto)
        {
            if (chipsRawDataDto != null && chipsRawDataDto.Data != null && chipsRawDataDto.Data.ContainsKey(_averageBetKey))
            {
                object value = chipsRawDataDto.Data[_averageBetKey];
                try
                {
                    return Convert.ToDouble(value);
                }
                catch (Exception e)
                {
                    Log.Error(LogCategory.Feature, $"Can not parse AverageBet from {value}.", e);
                }
            }
            return 0;
        }

        /// <summary>
        /// Update messages have a different shape: "averageBet" holds an array of dictionaries. The
        /// first entry whose "id" equals _averageBetKey is used, and its value is read under a key
        /// with that same name. For example, with the key "avg1", the entry
        /// {"id":"avg1","avg1":250} yields 250.
        /// </summary>
        private double ConvertMessageToAverageBet(ChipsRawDataDto chipsRawDataDto)
        {
            Log.Info(LogCategory.Feature, "Set AverageBet from message.");
            if (chipsRawDataDto != null && chipsRawDataDto.Data != null && chipsRawDataDto.Data.ContainsKey("averageBet"))
            {
                object[] slotoHeroesAverageBets = chipsRawDataDto.Data["averageBet"] as object[];
                double averageBet = 0;

                try
                {
                    // Entries that are not Dictionary<string, object> are skipped, and if nothing
                    // matches the result is 0. A null "id" or a missing value key throws inside
                    // the try, is logged, and also ends with the 0 returned below.
                    if (slotoHeroesAverageBets != null)
                    {
                        for (int i = 0; i < slotoHeroesAverageBets.Length; i++)
                        {
                            var valuesDict = slotoHeroesAverageBets[i] as Dictionary<string, object>;
                            if (valuesDict != null)
                            {
                                if (valuesDict.ContainsKey("id") && valuesDict["id"].ToString() == _averageBetKey)
                                {
                                    averageBet = Convert.ToDouble(valuesDict[_averageBetKey]);
                                    break;
                                }                                
                            }
                        }
                    }

                    return averageBet;
                }
                catch (Exception e)
                {
                    Log.Error(LogCategory.Feature, $"Can not parse AverageBet from message.", e);
                }
            }

            return 0;
        }
        
        private async Task SubscribeAverageBetUpdate()
        {
            var subscription = await _chipsService.SubscribeForRawData("chips.collecting.update.slotoheroes", OnAverageBetUpdated);
            // If the controller died during the await, the new subscription is released at once so
            // that no handler outlives it.
            if (!IsControllerAlive)
            {
                subscription?.Dispose();
                return;
            }
            _subscriptions.Add(subscription);
        }

        private Task OnAverageBetUpdated(ChipsRawDataDto rawDataByNativeName)
        {
            // The model is overwritten on every message, including with 0 when the message holds
            // no matching entry.
            double averageBet = ConvertMessageToAverageBet(rawDataByNativeName);
            _widgetModel.SetAverageBet(averageBet);
            return Task.CompletedTask;
        }

        private void InitBalanceLogic()
        {
            // Each subscription is kept so that OnDispose can release it; the handlers below all
            // use _widgetModel, so this must run after CreateWidget has set it.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.IconWatermarks", "LastFlyIconWatermarkLanded", OnFlyEnded));
            _subscriptions.Add(_eventBusService.Subscribe<bool>("BRITEVEX.InGameStoreTopic", "BRITEVEX.InGameStoreClosed", OnInGameStoreClosed));
            
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<AvailablePriceDto>("BRITEVEX.InGameStoreTopic", "BRITEVEX.CalculatedAvailablePrice", PrepareAvailablePriceTooltipData));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<EventBus.Events.Data.UnitSerializable>("BRITEVEX.InGameStore", "InGameStoreInitialized", unit => CheckAvailablePriceOnInit()));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PetBook", "BRITEVEX.PetBookClosed", OnPetBookClosed));
            
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:MachinesActivity", "SpinStarted", TryHideFtueTooltip));
            
            // Balance changes only update the cache here; the model sees them later in OnFlyEnded
            // or OnInGameStoreClosed.
            _balanceService.OnBalanceChanged += CacheBalance;
            _widgetModel.OnOpenStoreBtnClicked += OpenStore;

            _widgetModel.OnBuyTooltipOpened += BuyTooltipOpened;
            _widgetModel.OnBuyTooltipClosed += BuyTooltipClosed;

            // The model and the cache both start from the current balance, so they agree before
            // the first change arrives.
            var currentBalance = _balanceService.GetCurrencyBalance(_currencyId);
            _widgetModel.SetBalance(currentBalance);
            _balance = currentBalance;
        }

        private void CacheBalance(double balance, CurrencyId currencyId, BalanceUpdateType updateType)
        {
            if(_currencyId != currencyId)
                return;
            
            _balance = balance;
        }

        private void OnFlyEnded()
        {
            // The cached balance is applied once the last flying icon lands, and the view then
            // re-checks the available price.
            _widgetModel.UpdateBalance(_balance);

            _widgetView.HandleAvailablePrice();
            
            // While the first-time tooltip flow is active, the buy tooltip is not offered.
            if(_isFtueActive)
                return;
            
            _widgetView.TryShowBuyTooltip();
        }

        private void OnInGameStoreClosed(bool wasSuccessfulPurchase)
        {
            // The cached balance is applied whether or not the purchase succeeded.
            _widgetModel.SetBalance(_balance);
        }

        private void InitBetIndicator()
        {
            // The handler is subscribed before UpdateBetInfo is published, so the reply to that
            // request is not missed.
            _subscriptions.Add(_eventBusService.Subscribe<DefaultTotalBetDto>("BRITEVEX.Machines:MachinesActivity", "BetInfoUpdated", OnReceiveCurrentTotalBet));
            _eventBusService.PublishSimple("BRITEVEX.Machines:MachinesActivity", "UpdateBetInfo");
        }

        private void OnReceiveCurrentTotalBet(DefaultTotalBetDto totalBetDto)
        {
            var currentTotalBet = totalBetDto.GetFullTotalBet();
            // Differences below this tolerance count as the same bet and are ignored. For example,
            // a previous bet of 100 and a new bet of 100 returns here, while 200 continues.
            if (Math.Abs(currentTotalBet - _previousTotalBet) < 0.000009999999747378752)
                return;
            
            SlotoHeroesProbabilityDataPointsDto probabilitiesData = _slotoHeroesService.GetProbabilityDataFromCache();
            // _previousTotalBet is not updated on this path, so the same bet is tried again on the
            // next message once probability data is cached.
            if (probabilitiesData == null || probabilitiesData.probabilityDataPoints.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature | LogCategory.Feature, "can't show probability panel on widget");
                return;
            }
                
            var widgetProbability = SlotoHeroesUtil.CalculateWidgetIndicatorProbability(currentTotalBet, probabilitiesData);
            // The first display passes an extra true argument, and later displays use the default.
            if (_isTotalBetShowed)
            {
                _widgetView.ShowBetIndicatorProgress(widgetProbability);
            }
            else
            {
                _widgetView.ShowBetIndicatorProgress(widgetProbability, true);
                _isTotalBetShowed = true;
            }
            
            _previousTotalBet = currentTotalBet;
        }

        private void PrepareAvailablePriceTooltipData(AvailablePriceDto dto)
        {
            _widgetModel.SetAvailablePrice(dto.ContainsAvailablePrice);
        }
        
        private void OnPetBookClosed()
        {
            _widgetView.HandleAvailablePrice();
        }

        private void OpenStore()
        {
            // A click on the model's store button is forwarded as a request to open the pet book
            // together with the pet store.
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "BRITEVEX.OpenPetBookAndPetStore");
        }

        private void BuyTooltipOpened(int maxWidgetSize)
        {
            // While the buy tooltip is open, the widget's touchable area is widened to the given
            // size; BuyTooltipClosed restores the default width.
            _eventBusService.Publish<int>("Widgets", "ChangeWidgetTouchableAreaWidth", maxWidgetSize);
        }

        private void BuyTooltipClosed()
        {
            _eventBusService.PublishSimple("Widgets", "SetDefaultWidgetTouchableAreaWidth");
        }
        
        private void TryShowFtueTooltip()
        {
            // The first-time tooltip is shown once after widget creation and hidden when a spin
            // starts, in both cases only while that flow is active.
            if (_isFtueActive)
                _widgetView.TryShowFtueTooltip();
        }

        private void TryHideFtueTooltip()
        {
            if (_isFtueActive)
                _widgetView.TryHideFtueTooltip();
        }

        /// <summary>
        /// This asks the store for its available price through a request on the event bus. An
        /// exception leaves checkResult null, and a cancelled request, a dead controller or a null
        /// result also skip the update.
        /// </summary>
        private async Task CheckAvailablePriceOnInit()
        {
            AvailablePriceDto checkResult = null;
            EventBus.Request.Publish.IRequest<AvailablePriceDto> checkAvailablePriceRequest = null;
            try
            {
                checkAvailablePriceRequest = _eventBusService.PublishRequest<AvailablePriceDto>("BRITEVEX.InGameStoreTopic", "BRITEVEX.CheckAvailablePrice");
                checkResult = await checkAvailablePriceRequest.Task;
            }
            catch (Exception e)
            {
                Log.Error(LogCategory.Feature,
                          "Available price cannot be read by PublishRequest(InGameStoreEventBusData.InGameStoreTopic,InGameStoreEventBusData.CheckAvailablePrice)",
                          e);
            }

            if (IsControllerAlive && checkAvailablePriceRequest != null && !checkAvailablePriceRequest.IsCanceled && checkResult != null)
            {
                _widgetModel.SetAvailablePrice(checkResult.ContainsAvailablePrice);
                _widgetView.HandleAvailablePrice();
            }
        }
        
        private void OnWidgetClicked()
        {
            _eventBusService.PublishSimple("BRITEVEX.PetBook", "OpenPetBook");
        }
        
        public void RemoveWidget()
        {
            // This uses the registrator from WithData and the model from CreateWidget, so both
            // must have run first.
            _widgetRegistrator.UnregisterWidget(_widgetModel);
        }
    }
}
