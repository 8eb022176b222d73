/*
 * Drives one Sic Bo bonus session for the UI: it reacts to event bus messages, fetches bonus,
 * chips and config data from the services, builds a SicBoView on a loaded scene node and ends with
 * a boolean result through Complete. A bonus opens either from a game id, whose first listed guid
 * is used, or directly from a guid. Both paths run under the locked view context with an overlay,
 * load the scene on demand when no view exists yet, and in popup mode wrap the view in a
 * ContainerPopup. The view raises play, close, dispatch and additional-chips events that the
 * controller routes to the services, the balance and the event bus. The _sicBoView field is shared
 * by all handlers and is dropped by ClearResource unless _keepResource is set.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Chips.Api.Model;
using BRITEVEX.Chips.Api.Service;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.SicBo.Command;
using BRITEVEX.SicBo.Contract;
using BRITEVEX.SicBo.Model;
using BRITEVEX.SicBo.Service;
using BRITEVEX.SicBo.UI;
using BRITEVEX.CasinoBonusBL.UI.Popup;
using BRITEVEX.Contracts.Balance;
using XLog;

namespace BRITEVEX.SicBo.Controller
{
    public class SicBoController : UIControllerWithResultBase<bool>, ISicBoResourceInitializer
    {
        /// <summary>
        /// Both patterns take the numeric resource id; for id 437 PrepareResources asks for asset
        /// tag "SicBoWrapper_437" and scene path "SicBoModule/SicBoService_437/scene@.object".
        /// </summary>
        private const string ResourceNamePattern = "SicBoWrapper_{0}";
        private const string PathPattern = "SicBoModule/SicBoService_{0}/scene@.object";

        private static readonly Logger Log = LogManager.Default.GetLogger("SicBoController");

        private readonly IThreadEnvironment _threadEnvironment;
        private readonly IEventBusService _eventBusService;
        private readonly ISicBoService _sicBoService;
        private readonly IChipsService _chipsService;
        private readonly ICommandFactory _commandFactory;

        private readonly IBalanceProvider _balanceProvider;

        /// <summary>
        /// Event bus subscription handles added in OnInitialize and disposed together in OnDispose.
        /// </summary>
        protected readonly List<IDisposable> Subscriptions = new List<IDisposable>();
        private SicBoView _sicBoView;
        /// <summary>
        /// When true the view survives session completion, slot disposal and controller disposal;
        /// otherwise each of those calls ClearResource.
        /// </summary>
        private bool _keepResource;
        /// <summary>
        /// Decides whether an opened bonus is shown inside a popup; its inverse is passed to the
        /// view's Init.
        /// </summary>
        private bool _isPopupMode = true;

        /// <summary>
        /// Set by InitResource and reused by ShowInfo and AutoShowInfo to reload state; it stays
        /// null until InitResource accepts a ControlNode.
        /// </summary>
        private string GameId;

        public SicBoController(UIFactory uiFactory,
                                IOverlayFactory overlayFactory,
                                IBalanceProvider balanceProvider,
                                IThreadEnvironment threadEnvironment,
                                IEventBusService eventBusService,
                                ISicBoService sicBoService,
                                IChipsService chipsService,
                                ICommandFactory commandFactory) : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _threadEnvironment = threadEnvironment;
            _eventBusService = eventBusService;
            _sicBoService = sicBoService;
            _chipsService = chipsService;
            _balanceProvider = balanceProvider;
        }

        /// <summary>
        /// Stores the keep and popup flags even when the node is rejected, then loads chips, state
        /// and config and builds the view. Returns quietly, leaving _sicBoView unchanged, when the
        /// node is not a ControlNode or any data step fails.
        /// </summary>
        public async Task InitResource(string id, AbstractNode resource, bool keepResource, bool isPopupMode, bool isOwnerResource)
        {
            _keepResource = keepResource;
            _isPopupMode = isPopupMode;
            if (!(resource is ControlNode))
            {
                Log.Error("SicBo. SicBo isn't initialized. resource == null or resource isn't ControlNode");
                return;
            }

            GameId = id;

            var tuple = await InitSicBoData(id);
            if (tuple == null)
                return;

            // The tuple is ordered chips, state, config, so Item2 is the state and Item1 the chips
            // in CreateSicBoView's argument order.
            CreateSicBoView(resource, tuple.Item2, tuple.Item1, tuple.Item3, isOwnerResource);
            Log.Debug("SicBo. SicBo is initialized");
        }

        /// <summary>
        /// Virtual, so a derived controller can return a different SicBoView; the default one is
        /// built on the controller's Canvas.
        /// </summary>
        protected virtual SicBoView CreateView()
        {
            return new SicBoView(Canvas);
        }

        /// <summary>
        /// The int payloads are resource ids, but the show, hide and auto-show handlers ignore
        /// their value. OnSicBoOpenBonusByGuid has no subscription here; it is reached through the
        /// action given when the controller is created.
        /// </summary>
        protected override void OnInitialize()
        {
            Subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.SicBoBonus", "SicBoButtonPressed", OnShowInfo));
            Subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.SicBoBonus", "HideSicBo", OnHideInfo));
            Subscriptions.Add(_eventBusService.Subscribe<int>("BRITEVEX.SicBoBonus", "AutoShowSicBoStart", OnAutoShowSicBoStart));
            Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", OnSlotDisposed));
            Subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SicBoBonus", "SicBoOpenBonusWithAdditionalChips", OnSicBoOpenBonusWithAdditionalChips));
            Subscriptions.Add(_eventBusService.Subscribe<SicBoGameParams>("BRITEVEX.SicBoBonus", "SicBoOpenBonus", OnSicBoOpenBonus));
            Subscriptions.Add(_eventBusService.Subscribe<SicBoGameParams>("BRITEVEX.SicBoBonus", "SicBoPlayBonusAfterMiniGame", OnSicBoOpenBonusAfterMinigame));
        }

        public void OnSicBoOpenBonus(SicBoGameParams identifier)
        {
            _threadEnvironment.MarshalAsync(() =>
                SicBoOpenBonus(identifier));
        }

        private void OnSicBoOpenBonusAfterMinigame(SicBoGameParams identifier)
        {
            // Unlike OnSicBoOpenBonus this runs the open directly, and it passes showAppearing
            // false to the view's OpenBonus.
            SicBoOpenBonus(identifier, false);
        }

        public void OnSicBoOpenBonusByGuid(EventBusDto.InitBonusGameDto bonus)
        {
            _threadEnvironment.MarshalAsync(() =>
                SicBoOpenBonusByGuid(bonus.Identifier.ResourceId, bonus.Guid));
        }

        /// <summary>
        /// The view-context lock is held across loading, the popup and cleanup, while the overlay
        /// covers only data and view setup and is disposed before the popup appears. A null bonus
        /// shows the error popup and completes with false; if the controller dies mid-way the
        /// method returns without completing.
        /// </summary>
        protected async Task SicBoOpenBonusByGuid(int resourceId, string gameGuid, bool showAppearing = true)
        {
            using (var lockedContext = await ViewContext.Lock())
            {
                using (OverlayFactory.Show(lockedContext))
                {
                    var bonusInfo = await _sicBoService.GetSicBoBonus(gameGuid);
                    if (bonusInfo == null)
                    {
                        await ShowGenericErrorPopup();
                        Complete(false);
                        return;
                    }

                    if (!IsControllerAlive)
                        return;

                    // First open without InitResource: the scene is loaded by resource id, the
                    // view starts with empty SicBoInfoModel and ChipsDtoModel, and true is passed
                    // for isOwnerResource.
                    if (_sicBoView == null)
                    {
                        var resource = await PrepareResources(resourceId);
                        if (!IsControllerAlive || resource == null)
                            return;

                        var config = await _sicBoService.GetSicBofFullConfig();
                        if (!IsControllerAlive || config == null)
                            return;

                        CreateSicBoView(resource, new SicBoInfoModel(), new ChipsDtoModel(), config, true);
                    }

                    _sicBoView.OpenBonus(bonusInfo, showAppearing);
                }
                // The method waits on ShowPopup before cleanup; the close handler from
                // CreateAndShowSicBoPopup detaches the view's nodes when the view closes.
                if (_isPopupMode)
                {
                    var popup = CreateAndShowSicBoPopup();
                    await this.ShowPopup(popup, lockedContext);
                }

                if (!IsControllerAlive)
                    return;

                if (!_keepResource)
                    ClearResource();

                // Chips are cleared and the view is given the service's new chips; if
                // ClearResource just ran, _sicBoView is null and only the service is reset.
                _chipsService.ClearChips();
                _sicBoView?.SetChipsData(_chipsService.GetNewChips());

                Complete(true);
            }
        }

        /// <summary>
        /// Initializes the view from chips, config and state, starts it, then wires its four
        /// events; OnDispose removes the same four handlers.
        /// </summary>
        private void CreateSicBoView(AbstractNode resource, SicBoInfoModel sicBo, ChipsDtoModel chipsDto, SicBoConfigModel sicBoConfig, bool isOwnerResource)
        {
            _sicBoView = CreateView();
            _sicBoView.Init(resource as ControlNode, !_isPopupMode, isOwnerResource);
            _sicBoView.SetChipsData(chipsDto);
            _sicBoView.InitSicBoByConfig(sicBoConfig);
            _sicBoView.SetData(sicBo);
            _sicBoView.Start();

            _sicBoView.PlaySicBo += OnPlay;
            _sicBoView.OnCloseSicBo += OnCloseSicBo;
            _sicBoView.OnCloseSicBoDispatch += OnCloseAutoShow;
            _sicBoView.OnAdditionalChipsShowed += OnAdditionalChipsShowed;
        }

        /// <summary>
        /// Credits the view's accumulated win to the real balance, e.g. a balance of 1000 with
        /// AccumulatedWin 250 becomes 1250.
        /// </summary>
        private void OnCloseSicBo()
        {
            _balanceProvider.Balance.SetRealBalance(_balanceProvider.Balance.RealBalance + _sicBoView.AccumulatedWin);
        }

        /// <summary>
        /// Only the first pending guid for the game is opened; with none the session completes with
        /// true. The open is started without being awaited, so this task can end before the session
        /// does.
        /// </summary>
        protected async Task SicBoOpenBonus(SicBoGameParams identifier, bool showAppearing = true)
        {
            var sicBoList = await _sicBoService.GetSicBoList(identifier.GameId);
            if (sicBoList.Length > 0)
            {
                SicBoOpenBonusByGuid(identifier.ResourceId, sicBoList[0], showAppearing);
            }
            else
            {
                Complete(true);
            }
        }

        protected void OnAutoShowSicBoStart(int resourceId)
        {
            AutoShowInfo();
        }


        /// <summary>
        /// Fetches chips, then state, then config, returning null at the first null result or once
        /// the controller is no longer alive after an await. It then sets the state's ChipsValue to
        /// AverageBet times Multiplier, e.g. 200 × 3 = 600.
        /// </summary>
        protected async Task<Tuple<ChipsDtoModel, SicBoInfoModel, SicBoConfigModel>> InitSicBoData(string id)
        {
            var chipsDto = await _chipsService.GetState(id);
            if (!IsControllerAlive || chipsDto == null)
                return null;

            var sicBo = await _sicBoService.GetSicBoState(id);
            if (!IsControllerAlive || sicBo == null)
                return null;

            var sicBoConfig = await _sicBoService.GetSicBofFullConfig();
            if (!IsControllerAlive || sicBoConfig == null)
                return null;

            sicBo.ChipsValue = chipsDto.AverageBet * sicBo.Multiplier;

            return new Tuple<ChipsDtoModel, SicBoInfoModel, SicBoConfigModel>(chipsDto, sicBo, sicBoConfig);
        }
        protected void OnCloseAutoShow()
        {
            _eventBusService.PublishSimple("BRITEVEX.SicBoWrapper", "CloseSicBo");
        }

        /// <summary>
        /// As an async void event handler it catches every exception from Play; the error is logged
        /// and, while the controller lives, the session completes with false.
        /// </summary>
        protected async void OnPlay(string[] data)
        {
            try
            {
                await Play(data);
            }
            catch (Exception e)
            {
                Log.Error("SicBo. Play failed: " + e);
                if (IsControllerAlive)
                    Complete(false);
            }
        }

        /// <summary>
        /// Plays with the guid of the service's current bonus info and the view's data; a null
        /// result shows the error popup and completes with false, otherwise the view shows the
        /// result if it still exists.
        /// </summary>
        private async Task Play(string[] data)
        {
            var info = _sicBoService.GetSicBoBonusInfo();
            var sicBoResult = await _sicBoService.PlaySicBo(info.Guid, data);
            if (sicBoResult == null)
            {
                await ShowGenericErrorPopup();
                Complete(false);
                return;
            }

            if (!IsControllerAlive || _sicBoView == null)
                return;

            await _sicBoView.ShowResult(sicBoResult);
        }

        /// <summary>
        /// The error popup is shown in a child of the view context tied to StopToken.
        /// </summary>
        private Task ShowGenericErrorPopup()
        {
            return this.CreateAndShowPopup(OverlayFactory, () => UIFactory.CreateAndInitialize<GenericErrorPopup>(), ViewContext.CreateChild(StopToken));
        }

        protected void OnAdditionalChipsShowed()
        {
            _eventBusService.PublishSimple("BRITEVEX.SicBoWrapper", "SicBoAdditionalChipsShowed");
        }

        protected void OnSlotDisposed()
        {
            if (!_keepResource)
                ClearResource();
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Disposes subscriptions and the Sic Bo service, stops the character animation and unhooks
        /// the view's events; the view itself is disposed only when _keepResource is false.
        /// </summary>
        protected override void OnDispose()
        {
            Subscriptions.DisposeAll();
            Subscriptions.Clear();

            _sicBoService.Dispose();

            if (_sicBoView != null)
            {
                _sicBoView.StopCharacterAnim();
                _sicBoView.PlaySicBo -= OnPlay;
                _sicBoView.OnCloseSicBo -= OnCloseSicBo;
                _sicBoView.OnCloseSicBoDispatch -= OnCloseAutoShow;
                _sicBoView.OnAdditionalChipsShowed -= OnAdditionalChipsShowed;
            }

            if (!_keepResource)
                ClearResource();
        }

        /// <summary>
        /// Without new chip data the auto-show is closed at once through the wrapper's CloseSicBo
        /// event. Otherwise the chips state for GameId is reloaded to update the average bet, the
        /// pending chips and state are pushed into the view, and the view shows itself.
        /// </summary>
        private async void AutoShowInfo()
        {
            if (!_chipsService.HasNewData())
            {
                OnCloseAutoShow();
                return;
            }

            var dto = await _chipsService.GetState(GameId);
            if (!IsControllerAlive || dto == null)
                return;
            _chipsService.SetAverageBet(dto.AverageBet);
            PrepareViewData();
            _sicBoView?.AutoShowInfo();
        }

        protected void OnSicBoOpenBonusWithAdditionalChips()
        {
            PrepareViewData();

            _sicBoView?.OpenBonusWithAdditionalChips();
        }

        /// <summary>
        /// The chips are cloned before SyncData runs, and the state is read before its own
        /// SyncData, so the view receives the values fetched before syncing.
        /// </summary>
        private void PrepareViewData()
        {
            var chips = _chipsService.GetNewChips().Clone();

            _chipsService.SyncData();
            _sicBoView?.SetChipsData(chips);
            var sicbo = _sicBoService.GetNewSicBo();
            _sicBoService.SyncData();
            _sicBoView?.SetData(sicbo);
        }

        protected void OnHideInfo(int resourceId)
        {
            _sicBoView?.CloseInfo();
        }

        protected void OnShowInfo(int resourceId)
        {
            ShowInfo(resourceId);
        }

        /// <summary>
        /// Reloads chips, state and config for GameId under an overlay and refreshes the view; the
        /// info is shown even when reloading fails, with whatever data the view already holds.
        /// </summary>
        protected async void ShowInfo(int resourceId)
        {
            using (OverlayFactory.Show(ViewContext))
            {
                var data = await InitSicBoData(GameId);
                if (data != null)
                {
                    _sicBoView?.InitSicBoByConfig(data.Item3);
                    _sicBoView?.SetChipsData(data.Item1);
                    _sicBoView?.SetData(data.Item2);
                }
            }

            _sicBoView?.ShowInfo();
        }

        /// <summary>
        /// Disposing then nulling the field turns later _sicBoView?. calls into no-ops until a new
        /// view is created.
        /// </summary>
        private void ClearResource()
        {
            _sicBoView?.Dispose();
            _sicBoView = null;
        }

        /// <summary>
        /// Builds the popup without showing it, and needs a live _sicBoView: the view's resource
        /// goes into its PopupHolder, which goes into a new container on the resource's Game. On
        /// close the handler undoes this nesting, unsubscribes itself so it runs once, and closes
        /// the popup; it runs alongside the controller's own OnCloseSicBo handler.
        /// </summary>
        public PopupV3<Unit> CreateAndShowSicBoPopup()
        {
            var sicBoContainer = new ContainerNode(_sicBoView.Resource.Game);
            sicBoContainer.Initialize();
            _sicBoView.PopupHolder.AddChild(_sicBoView.Resource);
            sicBoContainer.AddChild(_sicBoView.PopupHolder);

            var popup = new ContainerPopup(sicBoContainer, null);
            // Declared before it is assigned so the lambda can unsubscribe itself.
            Action closeSicBo = null;
            closeSicBo = () =>
            {
                (_sicBoView.PopupHolder.Parent as ContainerNode)?.RemoveChild(_sicBoView.PopupHolder);
                _sicBoView.PopupHolder.RemoveChild(_sicBoView.Resource);
                _sicBoView.OnCloseSicBo -= closeSicBo;
                popup.DoClose(Unit.Nothing);
            };
            _sicBoView.OnCloseSicBo += closeSicBo;

            return popup;
        }


        /// <summary>
        /// Builds the asset tag and scene path from the id and loads them with StopToken; a null
        /// result means the load failed or was cancelled.
        /// </summary>
        protected Task<AbstractNode> PrepareResources(int resourceId)
        {
            string resName = string.Format(ResourceNamePattern, resourceId);
            string path = string.Format(PathPattern, resourceId);
            return _commandFactory.Get<ResourceLoaderCommand>().Execute(resName, path, StopToken);
		}       
	}
}
