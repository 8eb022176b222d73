/*
 * Connects slot spin results and event-bus messages to a popup that hosts a personal-jackpot bonus
 * game, and credits the prize when that game ends. A spin response that carries a matching
 * external-bonus trigger stores the won game. Run, or a restore request, then asks the left side
 * panel to hide. The panel's "hidden" event creates and shows the popup, whose Opened handler
 * publishes StartBonusGame with the stored data. Later bonus-game events move the popup through
 * its states, close it, credit the win or return to the lobby. The popup reference, the won-game
 * data and the restore WaitAction are shared by these handlers, and CleanData resets the popup and
 * the WaitAction.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Threading;
using BonusGame.Api.Model.Dto;
using ContentSystem.Scenes;
using Core;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Monosyne.Components;
using Monosyne.Content;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using SF.Common.View;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Type;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.UI;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.AutofacExtensions.Controllers;
using XLog;
#endregion

namespace BRITEVEX.Machines.Games.Game447.Slot.BonusHolderPopup
{
    public class BonusHolderComponent : SlotComponentBase, IFeature
    {
        #region Fields
        private static readonly Logger Log = LogManager.Default.GetLogger("BonusHolderComponent");

        private readonly IOverlayFactory _overlayFactory;
        private readonly MachinesUIFactory _machineUiFactory;
        private readonly IEventBusService _service;
        /// <summary>
        /// Every bus subscription made in OnInitialize is kept here so that OnDispose can release
        /// all of them together.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;
        private readonly IBalanceProvider _balanceProvider;

        /// <summary>
        /// Set only after StartBonusGame has created the popup, and cleared again when the show
        /// operation completes or the controller is gone; ReceiveBonusGameInfo calls into it
        /// directly.
        /// </summary>
        private PersonalJackpotBonusHolderPopup _popup;
        /// <summary>
        /// Filled from a spin trigger by InitializeBonusGameWon, or built with an empty uid in
        /// OnPopupOpened; cleared on popup close and on a prize finish. Run uses it to decide
        /// whether anything should start.
        /// </summary>
        private BonusGameData _wonBonusGameData;
        /// <summary>
        /// Restore request handed over through the bus; CleanData sets its Skip flag.
        /// </summary>
        private WaitAction _waitAction;
        /// <summary>
        /// Resolved once in OnInitialize; both event filtering and trigger matching compare against
        /// it.
        /// </summary>
        private string _bonusGameType;
        
        /// <summary>
        /// Optional per-machine override; when null, the map in the constants class is used
        /// instead.
        /// </summary>
        public Dictionary<int, string> PickBonusTypeByMachineId;
        /// <summary>
        /// Passed to the popup's Initialize; a null value makes the popup fall back to the constant
        /// pattern.
        /// </summary>
        public string JackpotWinAnimForBonusPattern;

        #endregion
        
        #region IFeature
        public FeatureIdentifier Identifier { get; private set; }

        public FeatureStatus Status { get; private set; }
        #endregion

        #region Ctor
        public BonusHolderComponent(
            IOverlayFactory overlayFactory,
            MachinesUIFactory machineUiFactory,
            IEventBusService service,
            IBalanceProvider balanceProvider)
        {
            _overlayFactory = overlayFactory;
            _machineUiFactory = machineUiFactory;
            _service = service;
            _subscriptions = new List<IDisposable>();
            _balanceProvider = balanceProvider;
            Identifier = new FeatureIdentifier(RapidChiliConstants.BonusGameFeatureIdentifier);
            Status = new FeatureStatus();
        }
        #endregion
        
        #region SlotComponentBase
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The indexer throws when GameId has no entry, so whichever map is used must contain
            // the current game.
            _bonusGameType = PickBonusTypeByMachineId == null
                ? RapidChiliConstants.PickBonusTypeByMachineId[GameId]
                : PickBonusTypeByMachineId[GameId];

            _subscriptions.Add(_service.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameInfo", ReceiveBonusGameInfo));
            _subscriptions.Add(_service.Subscribe<object>("BRITEVEX.BonusGame", "BonusGameFinishedWithPrize", BonusGameFinishedWithPrize));
            _subscriptions.Add(_service.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "NoBonusGameStarted", NoBonusGame));
            _subscriptions.Add(_service.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameServiceUnavailable", OnBonusUnavailable));
            _subscriptions.Add(_service.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameEnded", BonusGameEnded));
            // The restore request arrives on the internal slot channel rather than the bonus-game
            // channel, carrying the WaitAction that the restore flow keeps.
            _subscriptions.Add(_service.Subscribe<WaitAction>(
                "InternalSlot",
                RapidChiliConstants.TryRestorePersoalJackpotBonusGame,
                RestoreBonusGame));
            
            // This is the only entry point that builds the popup: Run and RestoreBonusGame both
            // publish LeftPanelHideAllPanel and rely on this reply.
            _subscriptions.Add(_service.SubscribeSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelHiddenByEvent", HiddenLeftPanel));
            // Missing resources are handled exactly like an unavailable service: the popup closes
            // and the game returns to the lobby.
            _subscriptions.Add(_service.Subscribe<BonusGameData>("BRITEVEX.BonusGame", "BonusGameResourcesUnavailable", OnBonusUnavailable));
        }

        protected override void OnDispose()
        {
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            
            base.OnDispose();
        }

        private void HiddenLeftPanel()
        {
            StartBonusGame();
        }
        
        private void NoBonusGame(BonusGameData data)
        {
            // Events for other bonus types or launch modes are ignored.
            if(!IsEventForCurrentBonus(data)) return;
            CleanData();
        }
        
        private void RestoreBonusGame(WaitAction waitAction)
        {
            // Hides the panel first; the LeftPanelHiddenByEvent reply then opens the popup, and
            // OnPopupOpened builds default data because nothing was won on this path.
            _service.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelHideAllPanel");
            _waitAction = waitAction;
        }

        private void OnBonusUnavailable(BonusGameData bonusGameData)
        {
            if(!IsEventForCurrentBonus(bonusGameData)) return;
            CleanData();
            
            // After cleanup the player is sent back to the lobby, since the bonus cannot run.
            var comm = new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher);
            comm.Execute();
        }

        private void BonusGameFinishedWithPrize(object obj)
        {
            // The payload arrives as object; anything that is not a win DTO for the current bonus
            // is dropped.
            var bonusGameWinDateDto = obj as BonusGameWinDataDto;
            if (bonusGameWinDateDto == null || !IsEventForCurrentBonus(bonusGameWinDateDto.BonusGameInfo)) return;

            // Resets the state that Run set to Running, so the feature can start again.
            Status.State = FeatureState.NotStarted;

            _wonBonusGameData = null;
            CleanData();

            var totalWin = bonusGameWinDateDto.WinAmount;
            // The win is added on top of the current real balance and also passed as the delta,
            // and the delta is then reduced by the same amount. Example: balance 1000 and win 250
            // give SetRealBalanceSilent(1250, 250), followed by DecreaseDelta(250).
            _balanceProvider.Balance.SetRealBalanceSilent(_balanceProvider.Balance.RealBalance + totalWin, totalWin);
            _balanceProvider.Balance.DecreaseDelta(totalWin);
        }

        private void ReceiveBonusGameInfo(object eventData)
        {
            var bonusGameInfoData = eventData as BonusGameInfoData;
            if (bonusGameInfoData == null || !IsEventForCurrentBonus(bonusGameInfoData.BonusGameInfo)) return;

            // The info payload picks the action. "ShowEndPopup" raises the holder's draw order.
            // Strings that start with "rc" play a jackpot win animation. Any other value is an
            // initial state name, so "Restore" shows the static state and other values play the
            // intro.
            var data = bonusGameInfoData.InfoData.ToString();
            if (data == "ShowEndPopup")
            {
                _popup.ChangeOrder();
            }
            else if (data.StartsWith("rc"))
            {
                _popup.PlayWinAnim(data);
            }
            else
            {
                // The jackpot panel lives in the root scene and is moved into the popup by
                // RunInitState.
                var jpHolderResource = GameEnvironment.RootScene.FindById<ContainerNode>("personal_jackpots_panel");
                _popup.RunInitState("personal_jackpot_holder", jpHolderResource, data);
            }
        }

        private void BonusGameEnded(BonusGameData bonusGameData)
        {
            if(!IsEventForCurrentBonus(bonusGameData)) return;
            
            _service.PublishSimple("InternalSlot", "PersonalJackpots.CloseAllPopups");
        }

        private bool IsEventForCurrentBonus(BonusGameData bonusGameData)
        {
            // Both the launch mode and the resolved bonus type must match.
            return bonusGameData.LaunchMode == BonusLaunchModes.Bonus && bonusGameData.Type == _bonusGameType;
        }
        #endregion

        #region Bonus
        private async void StartBonusGame()
        {
            // Creation can be cancelled; in that case nothing is stored and no popup is shown.
            var operation = await this.Create(_overlayFactory, CreateScene, GlobalViewContext);
            if (operation.IsCancelled) return;

            // The component may have stopped or been disposed while awaiting, so a freshly created
            // popup is disposed instead of being kept.
            if (!IsControllerAlive || StopToken.IsCancellationRequested || DisposeToken.IsCancellationRequested)
            {
                operation.Result.DisposeIfNotNull();

                Log.Error("Resource can't be loaded");
                return;
            }

            _popup = operation.Result;
            // The handlers are attached before showing, so that Opened can publish StartBonusGame.
            _popup.Opened += OnPopupOpened;
            _popup.Closed += OnPopupClosed;
            ShowHolderPopup();
        }

        private void OnPopupClosed(OperationResult<Unit> obj)
        {
            _wonBonusGameData = null;
        }

        private void OnPopupOpened()
        {
            if (_wonBonusGameData == null)
            {
                // Covers the restore path, where no spin produced data: it builds a request with
                // an empty uid for this game and bonus type.
                _wonBonusGameData = new BonusGameData(string.Empty, GameId, _bonusGameType, BonusLaunchModes.Bonus);
            }

            _service.Publish("BRITEVEX.BonusGame", "StartBonusGame", _wonBonusGameData);
        }

        private async void ShowHolderPopup()
        {
            // Either a stop or a dispose of the component cancels the show; the linked source is
            // disposed once the await returns.
            var tokenSource = CancellationTokenSource.CreateLinkedTokenSource(StopToken, DisposeToken);
            var token = tokenSource.Token;
            var showBehavior = ShowingBehaviors<AbstractNode>
                .SnapshotBackShowingBehavior()
                .ConfigureFade(settings => settings.FadeCoefficient = 0.1f);
            // Initialize is chained before showing so that the dispatcher used by the back button
            // and the win-animation pattern are in place.
            var operation = await this.ShowPopup(_popup
                .Initialize(GameEnvironment.SlotEventDispatcher, JackpotWinAnimForBonusPattern), GlobalViewContext, showBehavior, token);
            tokenSource.Dispose();

            // If the controller died during the show, the handlers are removed and the popup is
            // disposed.
            if (!IsControllerAlive)
            {
                _popup.Closed -= OnPopupClosed;
                _popup.Opened -= OnPopupOpened;
                _popup.DisposeIfNotNull();
                _popup = null;
                
                Log.Error("Popup can't be show");
                return;
            }

            // When the show operation completes, the handlers are detached, the left panel is
            // shown again and the popup is released, so the next bonus creates a fresh one.
            if (operation.IsCompleted)
            {
                _popup.Closed -= OnPopupClosed;
                _popup.Opened -= OnPopupOpened;

                _service.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelShowPanel");
                _popup.DisposeIfNotNull();
                _popup = null;
            }
        }

        private PersonalJackpotBonusHolderPopup CreateScene()
        {
            return _machineUiFactory.CreateAndInitialize<PersonalJackpotBonusHolderPopup>();
        }
        #endregion

        #region Common
        /// <summary>
        /// Used by the end, unavailable and prize paths. It closes the popup if one exists, and
        /// marks any stored restore WaitAction as skipped.
        /// </summary>
        private void CleanData()
        {
            _popup?.ClosePopup();
            if (_waitAction != null)
            {
                _waitAction.Skip = true;
            }
        }
        #endregion
        
        #region IFeature
        public void OnSpinResponse(SpinResponseEx spinResponse)
        {
            // Every spin response is checked; only a matching trigger replaces the stored won
            // data.
            InitializeBonusGameWon(spinResponse.FeaturesTrigger);
        }

        /// <summary>
        /// Status becomes Running and falls back to NotStarted when there is nothing to play.
        /// Otherwise it stays Running until the prize handler resets it.
        /// </summary>
        public void Run(string actionName = null)
        {
            Status.State = FeatureState.Running;
            if (_wonBonusGameData == null)
            {
                Status.State = FeatureState.NotStarted;
                return;
            }

            // Starts the same panel-hide chain as the restore path; the popup opens on the
            // LeftPanelHiddenByEvent reply.
            _service.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelHideAllPanel");
        }

        public void TrySkip()
        {
        }
        
        private void InitializeBonusGameWon(NreFeaturesTrigger[] featuresTriggers)
        {
            var bonusGameData = GetBonusGameData(featuresTriggers);
            if (bonusGameData != null)
            {
                // Only the uid and type come from the trigger; the game id is this machine's, and
                // the launch mode is always Bonus.
                _wonBonusGameData = new BonusGameData(bonusGameData.gameUid, GameId, bonusGameData.gameType, BonusLaunchModes.Bonus);
            }
        }

        /// <summary>
        /// Returns the first external-bonus trigger whose first value is game info of the current
        /// bonus type, or null when none matches.
        /// </summary>
        private NreExternalGameInfo GetBonusGameData(NreFeaturesTrigger[] featuresTriggers)
        {
            for (int i = 0; i < featuresTriggers.Length; i++)
            {
                var featuresTrigger = featuresTriggers[i];
                if (IsBonusGameWon(featuresTrigger))
                {
                    var values = featuresTrigger.Values;
                    // Only the first value of a trigger is inspected; IsBonusGameWon ensures that
                    // it exists.
                    var bonusGameData = values[0] as NreExternalGameInfo;
                    if (bonusGameData != null && bonusGameData.gameType == _bonusGameType)
                    {
                        return bonusGameData;
                    }
                }
            }

            return null;
        }

        private bool IsBonusGameWon(NreFeaturesTrigger featureTrigger)
        {
            return featureTrigger.WinType == FeaturesType.ExternalBonusGame &&
                   featureTrigger.Values != null && featureTrigger.Values.Length > 0;
        }
               
        #endregion
    }

    /// <summary>
    /// Binds the popup class to its scene file, which the UI factory loads in CreateScene.
    /// </summary>
    [MachinesSceneResource("slot/popups/personalJackpotsBonusHolder/scene.object", SceneVersion.Version1)]
    public class PersonalJackpotBonusHolderPopup : PopupV3<Unit>
    {
        #region Field
        private ISlotEventDispatcher _slotEventDispatcher;

        private ContainerNode _parent;
        private ContainerNode _holderJp;

        private string _jackpotWinAnimForBonusPattern;
        #endregion

        #region .Ctor
        public PersonalJackpotBonusHolderPopup(ContainerNode node, IHierarchicContentManager contentManager, string jackpotWinAnimForBonusPattern = null) : base(node, contentManager)
        {
            _jackpotWinAnimForBonusPattern = jackpotWinAnimForBonusPattern;
        }
        #endregion

        public PersonalJackpotBonusHolderPopup Initialize(ISlotEventDispatcher slotEventDispatcher, string jackpotWinAnimForBonusPattern = null)
        {
            // A null argument falls back to the constant pattern, so each call overwrites the
            // value given to the constructor.
            _jackpotWinAnimForBonusPattern = jackpotWinAnimForBonusPattern ?? RapidChiliConstants.JackpotWinAnimForBonusPattern;
            _slotEventDispatcher = slotEventDispatcher;
            return this;
        }

        /// <summary>
        /// Takes the jackpot panel out of its parent, remembers that parent for ClosePopup and
        /// places the panel inside the popup's holder node. The panel is switched off, and the
        /// holder's first child is then driven to the chosen state. Example: initStateName
        /// "Restore" posts "static_bonus", while "abc" posts "intro_bonus".
        /// </summary>
        public PersonalJackpotBonusHolderPopup RunInitState(string jackpotHolder, ContainerNode jackpotResource, string initStateName)
        {
            _holderJp = Root.FindById<ContainerNode>(jackpotHolder);
            _parent = (ContainerNode)jackpotResource.Parent;

            _parent.RemoveChild(jackpotResource, ComponentRemoveMode.DetachFromParent);
            _holderJp.AddChild(jackpotResource);

            jackpotResource.PostStateMachineEvent("turn_off");
            
            var currentPopup = (ControlNode)_holderJp.Children[0];
            var event_ = initStateName == "Restore" ? "static_bonus" : "intro_bonus";
            currentPopup.PostStateMachineEvent(event_);

            return this;
        }

        /// <summary>
        /// Reverses RunInitState: the holder's first control child is detached, reset with "rs" and
        /// put back under the saved parent before the popup closes. When RunInitState never ran,
        /// the popup only closes.
        /// </summary>
        public void ClosePopup()
        {
            if (_holderJp != null)
            {
                var jpIntroNode = _holderJp.GetFirstChild<ControlNode>();
                _holderJp.RemoveChild(jpIntroNode, ComponentRemoveMode.DetachFromParent);
                jpIntroNode.PostStateMachineEvent("rs");
                _parent.AddChild(jpIntroNode);
            }

            DoClose(Unit.Nothing);
        }

        public void ChangeOrder()
        {
            // Draw order 10 lifts the holder node when the end popup is shown.
            var holder = Root.FindById<ContainerNode>("personal_jackpots_bonus_holder");
            holder.DrawOrder = 10;
        }
        
        public async void PlayWinAnim(string jackpotData)
        {
            // The info string fills the pattern's placeholder. For example, a pattern "{0}_anim"
            // with data "rc2" searches for the node "rc2_anim".
            var jackpotPattern = string.Format(_jackpotWinAnimForBonusPattern ?? RapidChiliConstants.JackpotWinAnimForBonusPattern, jackpotData);
            // Breadth-first search beneath the holder's first child, which is where RunInitState
            // placed the jackpot content.
            var panel = _holderJp.Children[0].BfSearch<ControlNode>(jackpotPattern);
            // The "default" event is posted only after the "show" animation has finished.
            await panel.PostStateMachineEventAsync("show");
            panel.PostStateMachineEvent("default");
        }
        
        #region CircleMenuNavigatorBase
        protected override void OnBackButton()
        {
            base.OnBackButton();
            // The back button leaves the game for the lobby, using the dispatcher supplied through
            // Initialize.
            var comm = new BackToLobbyCommand(_slotEventDispatcher);
            comm.Execute();
        }
        #endregion

        #region Override
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // On explicit disposal the popup unloads the content hierarchy it loaded.
                ContentManager.UnloadHierarchy();
            }
        }
        #endregion
    }
}
