/*
 * Drives a roulette-style bonus game through event bus messages. It loads the scene resource
 * through ResourceLoaderCommand on the loading-thread scheduler and wraps it in a
 * RouletteBonusGameView. It also forwards the view's play, close and info events back onto the
 * bus, and finishes with a bool result through Complete. The fields _rouletteView, _resource and
 * _isPopupMode are shared by every handler. A view must exist, created by InitResources or by
 * OpenCasinoBonusByGuid, before the show, play and data handlers can act. Most of those handlers
 * use null-conditional calls and silently ignore events that arrive without a view.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using ContentSystem.Scenes;
using Core;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Dev;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using OneClickMiniGame.ResourceHandlers;
using OneClickMiniGame.ResourceHandlers.Contracts;
using SF.Common.Controllers.Infra;
using SF.Common.Navigation;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CasinoBonusBL.API.Model;
using BRITEVEX.CasinoBonusBL.Service;
using BRITEVEX.CasinoBonusBL.Model.API;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines;
using BRITEVEX.MiniGame.API.Helpers.UiScene;
using BRITEVEX.RouletteBonusView.Command;
using BRITEVEX.RouletteBonusView.UI;
using BRITEVEX.CasinoBonusBL.UI.Popup;
using XLog;

namespace BRITEVEX.RouletteBonusView.Controller
{
    public class RouletteBonusViewController : UIControllerWithResultBase<bool>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RouletteBonusViewController));

        private readonly IEventBusService _eventBusService;
        private readonly IChipsService _chipsService;
        private readonly ICommandFactory _commandFactory;
        private readonly IViewContextRegister _viewContextRegister;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IOneClickMiniGameResourceContainer _oneClickMiniGameResourceContainer;

        /// <summary>
        /// Holds every event bus subscription made in OnInitialize; OnDispose disposes them all at
        /// once.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        private RouletteBonusGameView _rouletteView;

        /// <summary>
        /// Both patterns are filled with the same resource id. For id 7 they give "SicBoWrapper_7"
        /// as the asset tag and "SicBoModule/SicBoService_7/scene@.object" as the scene path.
        /// </summary>
        private const string ResourceNamePattern = "SicBoWrapper_{0}";
        private const string PathPattern = "SicBoModule/SicBoService_{0}/scene@.object";

        /// <summary>
        /// These are the key and holder passed to the one-click mini-game resource handler; the
        /// same key is used to add the handler, to check for it and to remove it.
        /// </summary>
        private const string MiniGameResourceId = "minigame_461";
        private const string HolderId = "sicBo_module_sicBo_holder";
        private AbstractNode _resource;
        /// <summary>
        /// Stays true unless InitResource runs, which sets it to false. It decides whether
        /// OpenCasinoBonusByGuid wraps the view in a popup, and its negation is passed to the
        /// view's Init.
        /// </summary>
        private bool _isPopupMode = true;

        public RouletteBonusViewController(IUIFactory uiFactory, IOverlayFactory overlayFactory, IBalanceProvider balanceProvider,
                                             IEventBusService eventBusService, IChipsService chipsService,
                                             ICommandFactory commandFactory, IViewContextRegister viewContextRegister,
                                             IOneClickMiniGameResourceContainer oneClickMiniGameResourceContainer)
            : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _viewContextRegister = viewContextRegister;

            _eventBusService = eventBusService;
            _chipsService = chipsService;
            _balanceProvider = balanceProvider;
            _oneClickMiniGameResourceContainer = oneClickMiniGameResourceContainer;
        }

        /// <summary>
        /// Two different topics, HideCasinoBonus and HideCasinoBonusInfo, both route to HideInfo.
        /// </summary>
        protected override void OnInitialize()
        {
            _subscriptions.Add(_eventBusService
                .Subscribe<CasinoBonusBLViewDtoModel>("BRITEVEX.CasinoBonusBL", "InitCasinoBonusViewResource", InitResources));
            _subscriptions.Add(_eventBusService
                .Subscribe<CasinoBonusBLViewDtoModel>("BRITEVEX.CasinoBonusBL", "ShowInfo", ShowInfo));
            _subscriptions.Add(_eventBusService
                .SubscribeSimple("BRITEVEX.CasinoBonusBL", "HideCasinoBonus", HideInfo));
            _subscriptions.Add(_eventBusService
                .Subscribe<Tuple<ChipsDtoModel, CasinoBonusBLInfoModel>>("BRITEVEX.CasinoBonusBL",
                    "OpenCasinoBonusWithAdditionalChips", OnCasinoBonusOpenBonusWithAdditionalChips));
            _subscriptions.Add(_eventBusService
                .Subscribe<Tuple<ChipsDtoModel, CasinoBonusBLInfoModel>>("BRITEVEX.CasinoBonusBL",
                    "AutoShowCasinoBonusStart", OnAutoShowCasinoBonusStart));
            _subscriptions.Add(_eventBusService
                .SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
            _subscriptions.Add(_eventBusService
                .SubscribeSimple("BRITEVEX.CasinoBonusBL", "AddResourceHandler", AddResourceHandler));
            _subscriptions.Add(_eventBusService
                .Subscribe<CasinoBonusBLOpenByGuidDtoModel>("BRITEVEX.CasinoBonusBL", "OpenCasinoBonusByGuid",
                    OnCasinoBonusOpenBonusByGuid));
            _subscriptions.Add(_eventBusService
                .Subscribe<CasinoBonusBLResultModel>("BRITEVEX.CasinoBonusBL", "OnPlayDelegate", OnPlayAfterResponse));
            _subscriptions.Add(_eventBusService
                .SubscribeSimple("BRITEVEX.CasinoBonusBL", "HideCasinoBonusInfo", HideInfo));
        }

        /// <summary>
        /// Preloads the scene while a loading overlay is shown. It then builds the view in
        /// non-popup mode and announces completion with the resource id. Every exit path removes
        /// and disposes the temporary loading container.
        /// </summary>
        private async void InitResources(CasinoBonusBLViewDtoModel casinoBonusViewDto)
        {
            string resourceName = String.Format(ResourceNamePattern, casinoBonusViewDto.identifier.ResourceId);
            string resourcePath = String.Format(PathPattern, casinoBonusViewDto.identifier.ResourceId);

            Log.Info("Roulette Bonus View Controller - call Init Resources");

            // The temporary container is added under Canvas.Root only to host the loading
            // overlay's view context.
            ContainerNode container = new ContainerNode(Canvas.Game, 0);
            (Canvas.Root as ContainerNode).AddChild(container);
            ViewContext viewContext = new ViewContext(container, new NavigationStack(), _viewContextRegister, "Loading resources for bonus game");
            IDisposable overlayFactoryContext;
            OperationResult<AbstractNode> loadResult;

            using (overlayFactoryContext = OverlayFactory.Show(viewContext))
            {
                Log.Info("Roulette Bonus View Controller - initializing resources..."); 
                // The fixed 500 ms delay runs while the overlay is visible. The controller can be
                // disposed during it, which is why liveness is checked before the load starts.
                await Task.Delay(500);

                if (!IsControllerAlive)
                {
                    Log.Info("Roulette Bonus View Controller - IsControllerAlive = false");
                    loadResult = default;
                }
                else
                {
                    loadResult =
                        await _commandFactory.Get<ResourceLoaderCommand>().Execute(resourceName, resourcePath, 
                            StopToken, Canvas.Game.Platform.LoadingThreadEnvironment.TaskScheduler);
                }
            }

            // Checked again after the overlay closes, because the controller may have been
            // disposed while the load was awaited.
            if (!IsControllerAlive)
            {
                Log.Info("Roulette Bonus View Controller - IsControllerAlive = false");
                ReleaseLoadingContainer(container, viewContext);
                return;
            }

            // A cancelled load sends the user back to the lobby after the loading container is
            // released.
            if (loadResult.IsCancelled)
            {
                Log.Info("Roulette Bonus View Controller - check if resource is null");
                ReleaseLoadingContainer(container, viewContext);
                NavigateToLobby();
                return;
            }
            
            _resource = loadResult.Result;
            // This overwrites the id that ResourceLoaderCommand may have assigned, so every scene
            // loaded here carries the same id.
            _resource.Id = "SicBo Module";
            
            // Passing false sets _isPopupMode to false. The view is then told to work outside a
            // popup, and later OpenCasinoBonusByGuid calls skip the popup.
            InitResource(casinoBonusViewDto, _resource, false);

            (Canvas.Root as ContainerNode).RemoveChild(container, ComponentRemoveMode.Dispose);
            viewContext.Dispose();
            container.Dispose();

            _eventBusService.Publish("BRITEVEX.CasinoBonusView", "InitBonusViewResourceComplete",
                casinoBonusViewDto.identifier.ResourceId);
        }

        /// <summary>
        /// Detaches the container from whatever parent it has, if any, so it also works when the
        /// container was never attached or was already detached.
        /// </summary>
        private void ReleaseLoadingContainer(ContainerNode container, ViewContext viewContext)
        {
            (container.Parent as ContainerNode)?.RemoveChild(container, ComponentRemoveMode.Dispose);
            viewContext.Dispose();
            container.Dispose();
        }

        /// <summary>
        /// Records the mode before validating the resource, so _isPopupMode changes even when the
        /// resource is rejected.
        /// </summary>
        private void InitResource(CasinoBonusBLViewDtoModel casinoBonusViewDto, AbstractNode resource,
            bool isPopupMode)
        {
            _isPopupMode = isPopupMode;
            
            // The type test is also false for null, so a missing resource takes this branch too.
            if (!(resource is ControlNode))
            {
                Log.Error("Casino bonus. Casino bonus isn't initialized. resource == null or resource isn't ControlNode");
                return;
            }

            CasinoBonusBLDataModel casinoBonusViewData = casinoBonusViewDto.casinoBonusData;

            CreateRouletteView(resource, casinoBonusViewData._casinoBonusBlInfoModel, casinoBonusViewData._chipsDtoModel,
                casinoBonusViewData._casinoBonusBlConfigModel, _isPopupMode, Canvas);
            Log.Debug("Casino bonus. Casino bonus is initialized");
        }

        /// <summary>
        /// Shows a connection-lost popup. When that popup closes, it navigates to the lobby once,
        /// because the local handler unsubscribes itself on its first call.
        /// </summary>
        private async Task ShowInternetErrorPopup()
        {
            IConnectionLostPopup popup = UIFactory
                .CreateAndInitialize<ConnectionLostPopup>()
                .SetLocalConnectionErrorText();

            popup.Closed += navigateToLobbyDelegate;
            await this.CreateAndShowPopup<Unit, RouletteBonusViewController, AbstractNode>(() => popup);
            return;

            void navigateToLobbyDelegate(OperationResult<Unit> unused)
            {
                popup.Closed -= navigateToLobbyDelegate;
                NavigateToLobby();
            }
        }

        private void NavigateToLobby()
        {
            _eventBusService.PublishSimple("BRITEVEX.CasinoBonusBL", "BackToLobby");
        }

        /// <summary>
        /// Used by OpenCasinoBonusByGuid and reads the mode from _isPopupMode. Handlers are
        /// attached only after Start returns, so an exception during setup leaves none attached.
        /// OnCloseCasinoBonusInfoPanel is not subscribed here.
        /// </summary>
        private async void CreateRouletteView(AbstractNode resource, CasinoBonusBLInfoModel casinoBonusInfo,
            ChipsDtoModel chipsDto, CasinoBonusBLConfigModel casinoBonusConfig)
        {
            try
            {
                _rouletteView = new RouletteBonusGameView(Canvas);
                _rouletteView.Init(resource as ControlNode, !_isPopupMode);
                _rouletteView.SetChipsData(chipsDto);
                _rouletteView.InitCasinoBonusByConfig(casinoBonusConfig);
                _rouletteView.SetData(casinoBonusInfo);
                _rouletteView.Start();

                _rouletteView.PlayCasinoBonus += OnPlay;
                _rouletteView.OnCloseCasinoBonus += OnCloseCasinoBonus;
                _rouletteView.OnCloseCasinoBonusDispatch += OnCloseAutoShow;
                _rouletteView.OnAdditionalChipsShowed += OnAdditionalChipsShowed;
            }
            catch (NullReferenceException ex)
            {
                await ShowInternetErrorPopup();
            }
        }

        /// <summary>
        /// Used by InitResource. All five handlers, including the info-panel close, are attached
        /// before Init runs, so events raised during setup already reach this controller.
        /// </summary>
        private async void CreateRouletteView(AbstractNode resource, CasinoBonusBLInfoModel casinoBonusInfo,
            ChipsDtoModel chipsDto, CasinoBonusBLConfigModel casinoBonusConfig, bool isPopupMode, ContainerNode canvas)
        {
            try
            {
                _rouletteView = new RouletteBonusGameView(canvas);
                _rouletteView.PlayCasinoBonus += OnPlay;
                _rouletteView.OnCloseCasinoBonus += OnCloseCasinoBonus;
                _rouletteView.OnCloseCasinoBonusInfoPanel += OnCloseInfoPanel;
                _rouletteView.OnCloseCasinoBonusDispatch += OnCloseAutoShow;
                _rouletteView.OnAdditionalChipsShowed += OnAdditionalChipsShowed;

                _rouletteView.Init(resource as ControlNode, !isPopupMode);
                _rouletteView.SetChipsData(chipsDto);
                _rouletteView.InitCasinoBonusByConfig(casinoBonusConfig);
                _rouletteView.SetData(casinoBonusInfo);
                _rouletteView.Start();
            }
            catch (NullReferenceException ex)
            {
                await ShowInternetErrorPopup();
            }
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Releases in this order: bus subscriptions first, so no handler runs during teardown,
        /// then the mini-game handler, the loaded scene and finally the view.
        /// OnCloseCasinoBonusInfoPanel is not detached here.
        /// </summary>
        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();

            _oneClickMiniGameResourceContainer.RemoveResourceHandler(MiniGameResourceId);
            _resource?.Dispose();
            _resource = null;

            if (_rouletteView != null)
            {
                _rouletteView.StopCharacterAnim();
                _rouletteView.PlayCasinoBonus -= OnPlay;
                _rouletteView.OnCloseCasinoBonus -= OnCloseCasinoBonus;
                _rouletteView.OnCloseCasinoBonusDispatch -= OnCloseAutoShow;
                _rouletteView.OnAdditionalChipsShowed -= OnAdditionalChipsShowed;
            }

            ClearResource();
        }

        /// <summary>
        /// Refreshes the view's config, chips and info while an overlay covers the screen, then
        /// shows the info panel after the overlay is gone. With no view created, the first call
        /// throws NullReferenceException and leads to the error popup.
        /// </summary>
        private async void ShowInfo(CasinoBonusBLViewDtoModel _casinoBonusViewDto)
        {
            try
            {
                IViewContext viewContext = ViewContext;

                using (OverlayFactory.Show(viewContext))
                {
                    // Returning inside the using block still disposes the overlay.
                    if (!IsControllerAlive || _casinoBonusViewDto.casinoBonusData == null)
                    {
                        return;
                    }
                    
                    _rouletteView.InitCasinoBonusByConfig(_casinoBonusViewDto.casinoBonusData._casinoBonusBlConfigModel);
                    _rouletteView.SetChipsData(_casinoBonusViewDto.casinoBonusData._chipsDtoModel);
                    _rouletteView.SetData(_casinoBonusViewDto.casinoBonusData._casinoBonusBlInfoModel);
                }

                _rouletteView.ShowInfo();
            }
            catch (NullReferenceException ex)
            {
                await ShowInternetErrorPopup();
            }
        }

        private void HideInfo()
        {
            _rouletteView?.CloseInfo();
        }

        /// <summary>
        /// Each call is null-conditional, so this event does nothing when no view exists.
        /// </summary>
        private void OnCasinoBonusOpenBonusWithAdditionalChips(Tuple<ChipsDtoModel, CasinoBonusBLInfoModel> _chipsAndInfoModel)
        {
            _rouletteView?.SetChipsData(_chipsAndInfoModel.Item1);
            _rouletteView?.SetData(_chipsAndInfoModel.Item2);
            _rouletteView?.OpenBonusWithAdditionalChips();
        }

        private void OnAutoShowCasinoBonusStart(Tuple<ChipsDtoModel, CasinoBonusBLInfoModel> _chipsAndInfoModel)
        {
            _rouletteView?.SetChipsData(_chipsAndInfoModel.Item1);
            _rouletteView?.SetData(_chipsAndInfoModel.Item2);
            _rouletteView?.AutoShowInfo();
        }

        /// <summary>
        /// Performs the same resource teardown as OnDispose but keeps the bus subscriptions, so a
        /// later InitResources or OpenCasinoBonusByGuid can build a new view.
        /// </summary>
        private void OnSlotDisposed()
        {
            _resource?.Dispose();
            _resource = null;
            _oneClickMiniGameResourceContainer.RemoveResourceHandler(MiniGameResourceId);
            ClearResource();
        }

        private void ClearResource()
        {
            _rouletteView?.Dispose();
            _rouletteView = null;
        }
        /// <summary>
        /// Registers the handler only once per key. It captures _resource as it is at call time,
        /// which is null before InitResources has stored a scene or after OnSlotDisposed has
        /// cleared it.
        /// </summary>
        private void AddResourceHandler()
        {
            if (!_oneClickMiniGameResourceContainer.HasResourceHandler(MiniGameResourceId))
            {
                _oneClickMiniGameResourceContainer.AddResourceHandler(new OneClickMiniGameReadyResourceHandler(MiniGameResourceId, HolderId, _resource));
            }
        }

        /// <summary>
        /// async void wrapper so the bus can invoke the Task-returning method.
        /// </summary>
        private async void OnCasinoBonusOpenBonusByGuid(CasinoBonusBLOpenByGuidDtoModel _casinoBonusBLOpenByGuidDto)
        {
            await OpenCasinoBonusByGuid(_casinoBonusBLOpenByGuidDto);
        }

        /// <summary>
        /// Holds a lock on the view context for the whole flow. If no view exists yet, it loads the
        /// scene on demand. It then opens the bonus, optionally shows it as a popup, and completes
        /// the controller with true after resetting chips.
        /// </summary>
        private async Task OpenCasinoBonusByGuid(CasinoBonusBLOpenByGuidDtoModel _casinoBonusBLOpenByGuidDto)
        {
            IViewContext viewContext = ViewContext;

            using (IViewContext lockedContext = await viewContext.Lock(CancellationToken.None))
            {
                using (OverlayFactory.Show(lockedContext))
                {
                    // The error popup is awaited and then ends the method.
                    if (_casinoBonusBLOpenByGuidDto.casinoBonusBLBonusInfoModel == null)
                    {
                        await ShowInternetErrorPopup();
                        return;
                    }

                    if (!IsControllerAlive)
                    {
                        return;
                    }

                    if (_rouletteView == null)
                    {
                        // This load path does not store the scene in _resource, so OnDispose and
                        // AddResourceHandler never see it.
                        OperationResult<AbstractNode> resources = await PrepareResources(_casinoBonusBLOpenByGuidDto.resourceId);

                        if (!IsControllerAlive || resources.IsCancelled)
                        {
                            return;
                        }
                    
                        if (!IsControllerAlive || _casinoBonusBLOpenByGuidDto.casinoBonusBLConfigModel == null)
                        {
                            return;
                        }

                        // The view starts with empty info and chips models; the real bonus info
                        // arrives through OpenBonus below and the chips after the popup step.
                        CreateRouletteView(resources.Result, new CasinoBonusBLInfoModel(), new ChipsDtoModel(),
                            _casinoBonusBLOpenByGuidDto.casinoBonusBLConfigModel);
                    }

                    _rouletteView.OpenBonus(_casinoBonusBLOpenByGuidDto.casinoBonusBLBonusInfoModel,
                        _casinoBonusBLOpenByGuidDto.showAppearing);
                }

                // This branch runs only if InitResource has never run for this controller, because
                // that call is the only place the flag becomes false.
                if (_isPopupMode)
                {
                    PopupV3<Unit> popup = CreateCasinoBonusPopup();

                    await this.ShowPopup(popup, lockedContext);
                }

                if (!IsControllerAlive)
                {
                    return;
                }

                // Chips are cleared in the service before the dto's chips are pushed to the view,
                // then the controller's result is set to true.
                _chipsService.ClearChips();
                _rouletteView?.SetChipsData(_casinoBonusBLOpenByGuidDto.chipsDtoModel);
                Complete(true);
            }
        }

        /// <summary>
        /// Builds the same tag and path as InitResources for the given id, without the overlay,
        /// delay or liveness checks.
        /// </summary>
        private Task<OperationResult<AbstractNode>> PrepareResources(int resourceId)
        {
            string resourceName = String.Format(ResourceNamePattern, resourceId);
            string resourcePath = String.Format(PathPattern, resourceId);
            return _commandFactory.Get<ResourceLoaderCommand>().Execute(resourceName, resourcePath, StopToken,
                Canvas.Game.Platform.LoadingThreadEnvironment.TaskScheduler);
        }

        /// <summary>
        /// Moves the view's Resource into its PopupHolder and the holder into a fresh root, then
        /// wraps that root in a popup. When the view raises OnCloseCasinoBonus, the moves are
        /// undone and the popup closes.
        /// </summary>
        private PopupV3<Unit> CreateCasinoBonusPopup()
        {
            ContainerNode root = new ContainerNode(_rouletteView.Resource.Game, 0);
            root.Initialize();

            _rouletteView.PopupHolder.AddChild(_rouletteView.Resource);
            root.AddChild(_rouletteView.PopupHolder);
            ContainerPopup popup = new ContainerPopup(root, null);

            // Declared as null first so the lambda can refer to itself and unsubscribe on its
            // first call, which keeps one close from closing the popup twice.
            Action closeCasinoBonus = null;

            closeCasinoBonus = () =>
            {
                (_rouletteView.PopupHolder.Parent as ContainerNode)?.RemoveChild(_rouletteView.PopupHolder);
                _rouletteView.PopupHolder.RemoveChild(_rouletteView.Resource);

                _rouletteView.OnCloseCasinoBonus -= closeCasinoBonus;
                popup.DoClose(Unit.Nothing);
            };

            _rouletteView.OnCloseCasinoBonus += closeCasinoBonus;
            return popup;
        }

        /// <summary>
        /// Play data leaves on the CasinoBonusView topic; a result published as OnPlayDelegate on
        /// the CasinoBonusBL topic arrives in OnPlayAfterResponse.
        /// </summary>
        private void OnPlay(string[] data)
        {
            _eventBusService.Publish("BRITEVEX.CasinoBonusView", "OnPlayDelegate", data);
        }

        private async void OnPlayAfterResponse(CasinoBonusBLResultModel response)
        {
            await Play(response);
        }

        /// <summary>
        /// A null response shows the error popup and then completes with false if the controller is
        /// still alive. Otherwise the view animates the result.
        /// </summary>
        private async Task Play(CasinoBonusBLResultModel response)
        {
            if (response == null)
            {
                await ShowInternetErrorPopup();

                if (!IsControllerAlive)
                {
                    return;
                }

                Complete(false);
                return;
            }

            await _rouletteView.ShowResult(response);
        }

        /// <summary>
        /// Adds the view's accumulated win to the real balance on every close event, for example
        /// 1000 + 250 gives 1250. In popup mode the popup's own close handler also runs on the same
        /// event.
        /// </summary>
        private void OnCloseCasinoBonus()
        {
            _balanceProvider.Balance.SetRealBalance(_balanceProvider.Balance.RealBalance + _rouletteView.AccumulatedWin);
        }

        private void OnCloseInfoPanel()
        {
            _eventBusService.PublishSimple("BRITEVEX.CasinoBonusView", "EnableInfoButton");
        }

        private void OnCloseAutoShow()
        {
            // Sent on the SlotActivities topic, not the CasinoBonusView topic used by the other
            // forwarders.
            _eventBusService.PublishSimple("BRITEVEX.Machines:SlotActivities", "CloseSicBo");
        }

        private void OnAdditionalChipsShowed()
        {
            _eventBusService.PublishSimple("BRITEVEX.CasinoBonusView", "CasinoBonusAdditionalChipsShowed");
        }
    }
}
