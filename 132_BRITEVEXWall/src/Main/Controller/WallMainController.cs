/*
 * Loads a wall's messages and remote assets behind a loading overlay, builds a popup with its
 * tabs, presenters and child controllers, attaches it under a holder node, and routes user actions
 * from the presenters to wall services, commands and the event bus. OnStart drives the sequence:
 * PrepareData, then PreparePopup, then ShowPopup, then the wall-opened in-app messages. Nearly
 * every await is followed by an IsControllerAlive check, so a controller stopped mid-flight
 * disposes what it created instead of showing it. The popup and presenter fields are filled during
 * PreparePopup, and OnStop undoes each event subscription before detaching and disposing the
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Request.Publish;
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.ClansChallenges.API.Public.Model;
using BRITEVEX.InApp.API.Common;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SkuHandler.API.Factory;
using BRITEVEX.SkuHandler.API.Model;
using BRITEVEX.SkuHandler.API.TextProvider;
using BRITEVEX.Wall.API;
using BRITEVEX.Clans.Arena.Navigation.Content.Model;
using BRITEVEX.Wall.API.Models;
using BRITEVEX.Wall.Contracts;
using BRITEVEX.Wall.Main.Command;
using BRITEVEX.Wall.Main.Presenter;
using BRITEVEX.Wall.Main.UI;
using BRITEVEX.Wall.Main.UI.Contract;
using BRITEVEX.Wall.Main.UI.ContextMenu;
using BRITEVEX.Wall.Model;
using BRITEVEX.Wall.Model.Challenge;
using BRITEVEX.Wall.Model.Tournament.Model;
using BRITEVEX.Wall.Service;
using BRITEVEX.Wall.WallTrade.Command;
using BRITEVEX.Wall.WallTrade.Model;
using XLog;

namespace BRITEVEX.Wall.Main.Controller
{
    /// <summary>
    /// The result type is Unit, so completion carries no data, and every completion path in this
    /// class passes Unit.Nothing.
    /// </summary>
    public class WallMainController : UIControllerWithResultBase<Unit>
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("WallMainController");
        /// <summary>
        /// Supplies the wall id, channels, tab-to-channel map, wall name, holder node and external
        /// token source used throughout the controller.
        /// </summary>
        private readonly WallStartParameters _wallStartParameters;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IControllerFactory _controllerFactory;
        private readonly IScrollSkuIconFactory _skuIconFactory;
        private readonly ISkuTextProvider _skuTextProvider;
        private readonly IEventBusService _eventBus;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IGettingWallMessageService _gettingWallMessageService;
        private readonly ISendingWallMessageService _sendingWallMessageService;
        private readonly IReceivingWallMessagesService _receivingWallMessagesService;
        private readonly IClanJoinConfirmService _clanJoinConfirmService;
        private readonly IWallCollectBonusCommand _collectBonusCommand;
        private readonly IPullUserMessagesForSpecifiedTriggerCommand _pullUserMessagesForSpecifiedTriggerCommand;
        private readonly IWallSendTradeItemCommand _sendTradeItemCommand;

        /// <summary>
        /// These child controllers are kept in fields so their events can be unsubscribed in
        /// OnStop, and the main presenter's handlers can call into them; AddController also
        /// registers them with the base class.
        /// </summary>
        private WallStickersController _stickersController;
        private WallContextMenuController _contextMenuController;
        private WallClanChallengeItemsController _clanChallengesController;

        /// <summary>
        /// Starts as Empty and is replaced by the fetched response in PrepareData, where it is
        /// compared with the WithError sentinel.
        /// </summary>
        private GettingWallMessagesResponseModel _initialMessagesModel = GettingWallMessagesResponseModel.Empty;

        /// <summary>
        /// Created either in PreparePopup or in ShowOopsPopupOnWall, then removed from the holder
        /// and disposed in OnStop.
        /// </summary>
        private WallMainPopup _popup;
        private WallMainPopupPresenter _mainPresenter;
        private WallTopPanelPresenter _topPanelPresenter;
        private WallPasteLogicPresenter _pasteLogicPresenter;

        /// <summary>
        /// Set only in ShowPopup, so it stays null if the popup was never attached, and the removal
        /// in OnStop then does nothing.
        /// </summary>
        private Monosyne.Scene.V3.ContainerNode _contentHolder;

        public WallMainController(WallStartParameters wallStartParameters, 
            IUIFactory uiFactory, 
            IOverlayFactory overlayFactory,
            IRemoteAssetsHandler assetsHandler,
            IPresenterFactory presenterFactory, 
            IEventBusService eventBus, 
            IClanJoinConfirmService clanJoinConfirmService,
            IWallServices wallServices,
            IWallCollectBonusCommand collectBonusCommand,
            IPullUserMessagesForSpecifiedTriggerCommand pullUserMessagesForSpecifiedTriggerCommand,
            IWallSendTradeItemCommand sendTradeItemCommand,
            IControllerFactory controllerFactory,
            IScrollSkuIconFactory skuIconFactory,
            ISkuTextProvider skuTextProvider) : base(uiFactory, overlayFactory)
        {
            _wallStartParameters = wallStartParameters;
            _assetsHandler = assetsHandler;
            _presenterFactory = presenterFactory;
            // The three wall services are taken out of the IWallServices bundle once, so later
            // calls don't go through the bundle.
            _gettingWallMessageService = wallServices.GettingWallMessageService;
            _sendingWallMessageService = wallServices.SendingWallMessageService;
            _receivingWallMessagesService = wallServices.ReceivingWallMessagesService;
            _eventBus = eventBus;
            _clanJoinConfirmService = clanJoinConfirmService;
            _collectBonusCommand = collectBonusCommand;
            _pullUserMessagesForSpecifiedTriggerCommand = pullUserMessagesForSpecifiedTriggerCommand;
            _sendTradeItemCommand = sendTradeItemCommand;
            _controllerFactory = controllerFactory;
            _skuIconFactory = skuIconFactory;
            _skuTextProvider = skuTextProvider;
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// The order matters: the popup is built only after data is ready, attached only if the
        /// controller survived the build, and in-app messages come last so they show over the
        /// attached wall.
        /// </summary>
        protected override async void OnStart()
        {
            var isDataPrepared = await PrepareData();
            // False means assets failed, the response had an error, or the controller stopped
            // during an await; in every case the controller completes without a popup.
            if (!isDataPrepared)
            {
                Complete(Unit.Nothing);
                return;
            }

            await PreparePopup(_initialMessagesModel);
            // PreparePopup returns quietly after disposing its popup when the controller died, so
            // this check keeps that disposed popup from being attached.
            if (!IsControllerAlive)
            {
                return;
            }
            
            ShowPopup();
            await ShowWallInAppMessages();
        }

        /// <summary>
        /// Returns true only when assets loaded, the message response is not WithError, bonus SKU
        /// icons and texts are set up, and the controller is still alive after each await.
        /// </summary>
        private async Task<bool> PrepareData()
        {
            using (OverlayFactory.Show(ViewContext))
            {
                // The message request is started without awaiting it, so the network fetch
                // overlaps the asset download below; both finish while the overlay is shown.
                var messagesTask = _gettingWallMessageService.GetWallMessage(_wallStartParameters.WallId, _wallStartParameters.Channels);

                var assetsResult = await _assetsHandler.RequestAndWait("wall_main", StopToken, ViewContext, OverlayFactory); 
                // On asset failure the oops popup is shown only when the controller is still
                // alive, and false is returned either way.
                if (!assetsResult)
                {
                    Log.Error(LogCategory.Feature | LogCategory.Api, "Wall Main assets weren't loaded. Showing Oops popup.");
                    if (IsControllerAlive)
                    {
                        await this.CreateAndShowPopup(OverlayFactory, CreateOopsPopup, ViewContext, SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotBackShowingBehavior(), StopToken);
                    }
                    return false;
                }

                // Awaited inside the using block so the overlay stays up until both the assets and
                // the messages are in.
                _initialMessagesModel = await messagesTask;
                if (!IsControllerAlive)
                {
                    return false;
                }
            }

            // Checked after the overlay is gone, so the oops popup appears without a loading
            // overlay behind it.
            if (_initialMessagesModel == GettingWallMessagesResponseModel.WithError)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "GetWallMessage response has error. Showing Oops popup.");
                await ShowOopsPopupOnWall();
                // ShowOopsPopupOnWall stores a WallMainPopup in _popup before showing the oops
                // popup; it is closed once that call returns, and the null-conditional covers the
                // early returns where _popup was never set.
                _popup?.DoClose(Unit.Nothing);
                return false;
            }
            
            // Bonus SKUs are set up before the popup and presenters are built, so their icons and
            // texts are ready when the message list first renders.
            await PrepareChallengeBonusIconsAndTexts(_initialMessagesModel.Messages);
            if (!IsControllerAlive)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Collects the SkuUnit of every challenge bonus message and sets up icons and texts for
        /// them in parallel under one shared key. For example, messages [text, bonus A, sticker,
        /// bonus B] give [A, B]; with no bonus messages both Setup calls still run with an empty
        /// array.
        /// </summary>
        private async Task PrepareChallengeBonusIconsAndTexts(IWallMessageModel[] messages)
        {
            var skuModels = new List<SkuModel>();
            foreach (var message in messages)
            {
                if (message is WallChallengeBonusMessageModel wallChallengeBonusMessageModel)
                {
                    skuModels.Add(wallChallengeBonusMessageModel.SkuUnit);
                }
            }

            var iconTask = _skuIconFactory.Setup(skuModels.ToArray(), "ClanChallengesDynamicSkus", StopToken);
            var textTask = _skuTextProvider.Setup(skuModels.ToArray(), "ClanChallengesDynamicSkus", StopToken);
            await Task.WhenAll(iconTask, textTask);
        }

        /// <summary>
        /// A null popup means nothing is shown; a popup created after the controller died is
        /// disposed at once; otherwise it becomes _popup so PrepareData's DoClose and OnStop's
        /// Dispose handle it.
        /// </summary>
        private async Task ShowOopsPopupOnWall()
        {
            var popup = await UIFactory.CreateAndInitializeAsync<WallMainPopup>(StopToken);
            if (popup == null)
            {
                return;
            }
            
            if (!IsControllerAlive)
            {
                popup.Dispose();
                return;
            }

            _popup = popup;
            await this.CreateAndShowPopup(OverlayFactory, CreateOopsPopup, ViewContext, SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.SnapshotBackShowingBehavior(), StopToken);
        }

        /// <summary>
        /// Passed as a factory to CreateAndShowPopup; the result of SomethingHappened is cast back
        /// to GenericErrorPopup.
        /// </summary>
        private GenericErrorPopup CreateOopsPopup()
        {
            var popup = (GenericErrorPopup)UIFactory.CreateAndInitialize<GenericErrorPopup>().SomethingHappened();
            return popup;
        }

        /// <summary>
        /// Called at the end of PreparePopup, once _mainPresenter exists, so live messages have
        /// somewhere to go.
        /// </summary>
        private void SubscribeToMessaging()
        {
            _receivingWallMessagesService.MessagesReceived += OnMessageReceived;
        }
        
        /// <summary>
        /// Responses for any other WallId are ignored. Bonus SKUs are set up before forwarding, and
        /// the null-conditional covers OnStop having already cleared _mainPresenter.
        /// </summary>
        private async void OnMessageReceived(GettingWallMessagesResponseModel messages)
        {
            if (_wallStartParameters.WallId == messages.WallId)
            {
                await PrepareChallengeBonusIconsAndTexts(messages.Messages);
                if (!IsControllerAlive)
                {
                    return;
                }
                _mainPresenter?.MessagesReceived(messages.Messages);
            }
        }
        
        /// <summary>
        /// Called from OnStop so no message reaches this controller after it stops.
        /// </summary>
        private void UnSubscribeFromMessaging()
        {
            _receivingWallMessagesService.MessagesReceived -= OnMessageReceived;
        }

        /// <summary>
        /// Builds one tab presenter per key of TabToChannels, named from the popup's TabNames, with
        /// string.Empty when a tab has no name. Views are created concurrently, and failed
        /// creations that return null are dropped, so three tabs with one null creation yield two
        /// presenters. No tabs yields an empty array.
        /// </summary>
        private async Task<WallTabPresenter[]> PrepareWallTabItemViews(Dictionary<WallTab, string> tabToName)
        {
            var tabsCount = _wallStartParameters.TabToChannels.Count;
            var tabToChannels = new List<WallTabPresenter>(tabsCount);
            if (tabsCount > 0)
            {
                var viewCreationTasks = new List<Task<WallTabPresenter>>(tabsCount);
                foreach (var tabAndChannel in _wallStartParameters.TabToChannels.Keys)
                {
                    var parameterSuccess = tabToName.TryGetValue(tabAndChannel, out var tabName);
                    var presenterParameter = new WallTabPresenter.Parameters(tabAndChannel, ((parameterSuccess ? tabName : string.Empty)));
                    
                    var viewCreationTask = _presenterFactory.CreateWithViewWithParamAsync<WallTabPresenter, WallTabItemView, WallTabPresenter.Parameters>(
                        presenterParameter, StopToken);
                    
                    viewCreationTasks.Add(viewCreationTask);
                }

                // All tasks are complete after this await, so reading Result below does not block.
                await Task.WhenAll(viewCreationTasks);

                viewCreationTasks
                    .Where(creationTask => creationTask.Result != null)
                    .Each(creationTask => { tabToChannels.Add(creationTask.Result); });
            }

            return tabToChannels.ToArray();
        }

        /// <summary>
        /// Under the overlay it creates the popup and tab views, disposing them if the controller
        /// died in between. Then the parts are wired in a fixed order: the top panel comes first
        /// because the main presenter takes it as a parameter, and the child controllers come
        /// before the main presenter because its handlers call them. The message subscription comes
        /// last.
        /// </summary>
        private async Task PreparePopup(GettingWallMessagesResponseModel messagesModel)
        {
            WallTabPresenter[] wallTabPresenters;
            using (OverlayFactory.Show(ViewContext))
            {
                _popup = await UIFactory.CreateAndInitializeAsync<WallMainPopup>();
                
                if (!IsControllerAlive)
                {
                    _popup?.Dispose();
                    return;
                }
                
                wallTabPresenters = await PrepareWallTabItemViews(_popup.TabNames);
                if (!IsControllerAlive)
                {
                    // Tab views were created for this popup and are disposed here by hand, since
                    // the popup is discarded before they are handed over.
                    foreach (var wallTabPresenter in wallTabPresenters)
                    {
                        wallTabPresenter.View?.Dispose();
                    }
                    _popup?.Dispose();
                    return;
                }
            }
                
            PrepareTopPanelPresenter(wallTabPresenters);
            InitClanChallengesItems();
            InitStickersIfAvailable();
            InitTradeContainerIfAvailable();
            InitContextMenu();
            InitPasteLogic();
            PrepareMainWallPresenter(messagesModel);
            
            SubscribeToMessaging();
        }

        /// <summary>
        /// The popup is wrapped as IWallMainPopup. Every handler subscribed here has a matching
        /// unsubscribe in OnStop, so the two lists must change together.
        /// </summary>
        private void PrepareMainWallPresenter(GettingWallMessagesResponseModel messagesModel)
        {
            var mainPresenterParameters = new WallMainPresenterParameters(_topPanelPresenter, messagesModel.Messages, 
                _wallStartParameters, _skuIconFactory, _skuTextProvider, StopToken);
            _mainPresenter = _presenterFactory.CreateWithParam<WallMainPopupPresenter, IWallMainPopup, WallMainPresenterParameters>(
                _popup, mainPresenterParameters);
            
            _mainPresenter.SendInputedMessage += SendInputedMessage;
            _mainPresenter.OnCollectBonus += CollectBonusHandler;
            _mainPresenter.OnSendTradeItem += SendTradeHandler;
            _mainPresenter.OnJoinRequestAction += OnJoinRequestHandler;
            _mainPresenter.OnChallengeAction += OpenChallengeHandler;
            _mainPresenter.OnCollectChallengeBonus += CollectChallengeBonusHandler;
            _mainPresenter.OnItemLongTap += ItemLongTapHandler;
            _mainPresenter.OnKeyboardClosedAction += OnKeyboardClosed;
            _mainPresenter.OnTournamentAction += OpenTournamentArena;
        }

        /// <summary>
        /// The same popup serves as IWallTopPanelView, and close clicks from the top panel end the
        /// controller through OnCloseClicked.
        /// </summary>
        private void PrepareTopPanelPresenter(WallTabPresenter[] wallTabPresenters)
        {
            var topPanelParameters = new WallTopPanelPresenterParameters(_wallStartParameters.WallName,
                _wallStartParameters.TabToChannels, wallTabPresenters, StopToken);

            _topPanelPresenter = _presenterFactory.CreateWithParam<WallTopPanelPresenter, IWallTopPanelView, WallTopPanelPresenterParameters>(_popup, topPanelParameters);
            _topPanelPresenter.CloseClicked += OnCloseClicked;
        }

        /// <summary>
        /// Uses this controller's ViewContext; a close request from the challenges controller
        /// closes the whole wall.
        /// </summary>
        private void InitClanChallengesItems()
        {
            _clanChallengesController = _controllerFactory.CreateEx<WallClanChallengeItemsController>()
                .WithContext(ViewContext).Build();
            _clanChallengesController.CloseClicked += OnCloseClicked;
            AddController(_clanChallengesController);
        }

        /// <summary>
        /// An Empty arena result means there is nothing to apply; otherwise the ids of the
        /// collected mid rewards are passed to the presenter so those bonus messages update.
        /// </summary>
        private async void OpenChallengeHandler(WallChallengeMessageModel challengeMessageModel)
        {
            var challengeArenaResult = await _clanChallengesController.OpenChallengeHandler(challengeMessageModel);
            if (!IsControllerAlive || challengeArenaResult == ChallengeArenaSimpleResult.Empty)
            {
                return;
            }
            
            _mainPresenter.UpdateCollectedChallengeBonuses(challengeArenaResult.CollectedMidRewardsIds);
        }

        /// <summary>
        /// The wall id is passed along with the bonus message, and the message list is redrawn
        /// after collection if the controller is still alive.
        /// </summary>
        private async void CollectChallengeBonusHandler(WallChallengeBonusMessageModel challengeBonusMessageModel)
        {
            await _clanChallengesController.CollectChallengeBonusHandler(challengeBonusMessageModel, _wallStartParameters.WallId);
            if (!IsControllerAlive)
            {
                return;
            }
            _mainPresenter.RefreshMessagesView();
        }

        /// <summary>
        /// The context menu controller was registered in InitContextMenu before the main presenter
        /// could raise long taps.
        /// </summary>
        private async void ItemLongTapHandler(IWallContextMenuContainer wallContextMenuContainer)
        {
            await _contextMenuController.ShowContextMenu(wallContextMenuContainer);
        }

        /// <summary>
        /// Both use null-conditionals because OnStop clears the stickers controller while presenter
        /// events may still arrive.
        /// </summary>
        private void OnKeyboardClosed()
        {
            _pasteLogicPresenter?.HidePasteButton();
            _stickersController?.HidePanel();
        }

        /// <summary>
        /// The popup serves as IWallStickersView, and a chosen sticker is sent as a chat message
        /// through OnStickerSelected.
        /// </summary>
        private void InitStickersIfAvailable()
        {
            _stickersController = _controllerFactory.CreateEx<WallStickersController, IWallStickersView>(_popup)
                .WithContext(ViewContext).Build();
            _stickersController.StickerSelected += OnStickerSelected;
            AddController(_stickersController);
        }
        
        /// <summary>
        /// The trade container is held only through AddController, and no events are wired to it
        /// here.
        /// </summary>
        private void InitTradeContainerIfAvailable()
        {
            var tradeContainerController = _controllerFactory.CreateEx<WallTradeContainerController, IWallTradeContainerView>(_popup)
                .WithContext(ViewContext).Build();
            AddController(tradeContainerController);
        }

        private void InitContextMenu()
        {
            _contextMenuController = _controllerFactory.CreateEx<WallContextMenuController>().WithContext(ViewContext).Build();
            AddController(_contextMenuController);
        }

        /// <summary>
        /// The paste presenter also binds to the popup as IWallTopPanelView and receives the
        /// StopToken as its parameter.
        /// </summary>
        private void InitPasteLogic()
        {
            _pasteLogicPresenter = _presenterFactory.CreateWithParam<WallPasteLogicPresenter, IWallTopPanelView, 
                System.Threading.CancellationToken>(_popup, StopToken);
            _pasteLogicPresenter.PasteClicked += OnPasteClicked;
        }

        /// <summary>
        /// Paste handling is left to the main presenter, which owns the text input.
        /// </summary>
        private void OnPasteClicked()
        {
            _mainPresenter.PasteTextFromClipboard();
        }

        /// <summary>
        /// Attaches the popup under the holder from the start parameters; with no holder the popup
        /// is never attached and the controller completes instead.
        /// </summary>
        private void ShowPopup()
        {
            _contentHolder = _wallStartParameters.Holder;
            if (_contentHolder != null)
            {
                _contentHolder.AddChild(_popup);
            }
            else
            {
                Log.Info("Parent holder had not found. Maybe already closed.");
                Complete(Unit.Nothing);
                return;
            }
        }
        
        /// <summary>
        /// Sends the accept or decline decision for the requesting user under an overlay and stores
        /// the result on the message model. The result is stored even if the controller died, but
        /// the view is redrawn only while it is alive.
        /// </summary>
        private async void OnJoinRequestHandler(BRITEVEX.Clans.API.Model.JoinRequestDecision joinRequestDecision, WallRequestMessageModel wallRequestMessageModel)
        {
            using (OverlayFactory.Show(ViewContext))
            {
                var joinResult = await _clanJoinConfirmService.SendJoinConfirmation(
                    wallRequestMessageModel.UserModel.Id,
                    joinRequestDecision);

                wallRequestMessageModel.PrivateClanJoinResult = joinResult;
            }

            if (IsControllerAlive)
            {
                _mainPresenter.RefreshMessagesView();
            }
        }

        /// <summary>
        /// The popup's CoinsAnimationContainer is passed to the bonus command, and the list is
        /// redrawn after the command finishes.
        /// </summary>
        private async void CollectBonusHandler(WallBonusMessageModel model)
        {
            await _collectBonusCommand.Execute(model, StopToken, ViewContext, _popup.CoinsAnimationContainer);
            if (!IsControllerAlive)
            {
                return;
            }
            
            _mainPresenter.RefreshMessagesView();
        }

        /// <summary>
        /// After the trade command, the local item count drops by one only when the model reports
        /// ProcessedSuccessfully, so an amount of 3 becomes 2; any other state leaves it as is. The
        /// view is redrawn in both cases.
        /// </summary>
        private async void SendTradeHandler(WallTradeRequestModel model)
        {
            await _sendTradeItemCommand.Execute(model, ViewContext);

            if (!IsControllerAlive)
            {
                return;
            }
            
            if (model.GetState() == WallInteractiveItemState.ProcessedSuccessfully)
            {
                model.FeatureInfoModel.ItemAmountModel.MinusOneItem();
            }
            _mainPresenter.RefreshMessagesView();
        }

        /// <summary>
        /// Completes the controller first, then publishes WallClosed with the wall id and the close
        /// source.
        /// </summary>
        private void OnCloseClicked(WallCloseSource closeSource)
        {
            Complete(Unit.Nothing); 
            _eventBus.Publish("BRITEVEX.Wall", "WallClosed", new WallClosedParams(_wallStartParameters.WallId, closeSource));
        }

        /// <summary>
        /// The send call is not awaited; the chat tab is scrolled down right away.
        /// </summary>
        private void SendInputedMessage(string text)
        {
            _sendingWallMessageService.SendTextMessage(text, _wallStartParameters.WallId);
            _mainPresenter.ScrollDownOnTab(WallTab.Chat);
        }

        /// <summary>
        /// Stickers go through the same sending service as text, tagged with this wall's id.
        /// </summary>
        private void OnStickerSelected(string stickerAssetId)
        {
            _sendingWallMessageService.SendStickerMessage(stickerAssetId, _wallStartParameters.WallId);
            _mainPresenter.ScrollDownOnTab(WallTab.Chat);
        }

        /// <summary>
        /// The in-app messages for the WallOpened trigger use this controller's ViewContext and the
        /// default showing behaviour, and null is passed for the command's second argument.
        /// </summary>
        private Task ShowWallInAppMessages()
        {
            var wallShowParameters = new InAppModelSettings()
                                     {
                                         CustomViewContext = ViewContext,
                                         CustomShowingBehavior = SF.Common.UI.ViewContext.ShowingBehaviors<Monosyne.Scene.V3.AbstractNode>.DefaultShowingBehavior(),
                                     };
            
            return _pullUserMessagesForSpecifiedTriggerCommand.Execute(InAppEventType.WallOpened, null, wallShowParameters);
        }

        /// <summary>
        /// The wall id is sent as the ClanId, and the ViewContext id tells the arena where to show.
        /// </summary>
        private async void OpenTournamentArena(WallTournamentMessageModel tournamentMessageModel)
        {
            await _eventBus.PublishRequest<UnitSerializable>(
                "BRITEVEX.ClansTournaments",
                "ShowClansTournamentsArena",
                new ShowClansTournamentsArenaDto
                {
                    ClanId = _wallStartParameters.WallId,
                    TournamentId = tournamentMessageModel.TournamentId,
                    ViewContextId = ViewContext.Id,
                }).Task;
        }

        /// <summary>
        /// Undoes every subscription made in PreparePopup and its helpers, clears the presenter and
        /// stickers fields, cancels the external token source, then detaches and disposes the
        /// popup.
        /// </summary>
        protected override void OnStop()
        {
            UnSubscribeFromMessaging();
            if (_mainPresenter != null)
            {
                _mainPresenter.SendInputedMessage -= SendInputedMessage;
                _mainPresenter.OnCollectBonus -= CollectBonusHandler;
                _mainPresenter.OnSendTradeItem -= SendTradeHandler;
                _mainPresenter.OnJoinRequestAction -= OnJoinRequestHandler;
                _mainPresenter.OnChallengeAction -= OpenChallengeHandler;
                _mainPresenter.OnCollectChallengeBonus -= CollectChallengeBonusHandler;
                _mainPresenter.OnItemLongTap -= ItemLongTapHandler;
                _mainPresenter.OnKeyboardClosedAction -= OnKeyboardClosed;
                _mainPresenter.OnTournamentAction -= OpenTournamentArena;
                _mainPresenter = null;
            }

            if (_topPanelPresenter != null)
            {
                _topPanelPresenter.CloseClicked -= OnCloseClicked;
                _topPanelPresenter = null;
            }

            if (_pasteLogicPresenter != null)
            {
                _pasteLogicPresenter.PasteClicked -= OnPasteClicked;
            }

            if (_stickersController != null)
            {
                _stickersController.StickerSelected -= OnStickerSelected;
                _stickersController = null;
            }
            
            if (_clanChallengesController != null)
            {
                _clanChallengesController.CloseClicked -= OnCloseClicked;
            }
                
            // Done before the popup is detached and disposed.
            CancelExternalTokenSource();
            _contentHolder?.RemoveChild(_popup);
            _popup?.Dispose();
        }

        /// <summary>
        /// If Cancel throws ObjectDisposedException, it is ignored so the rest of OnStop still
        /// runs.
        /// </summary>
        private void CancelExternalTokenSource()
        {
            try
            {
                _wallStartParameters.ExternalTokenSource?.Cancel();
            }
            catch (ObjectDisposedException)
            {
                // ignored
            }
        }

        /// <summary>
        /// Disposal also completes the controller with Unit.Nothing.
        /// </summary>
        protected override void OnDispose()
        {
            Complete(Unit.Nothing);
        }
    }
}
