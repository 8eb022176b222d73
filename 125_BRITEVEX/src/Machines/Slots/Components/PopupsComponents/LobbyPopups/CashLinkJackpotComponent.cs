/*
 * Keeps a cash-link jackpot in step with the slot's bet. On initialization it asks the jackpot
 * service for this game's jackpot, and it activates only when that jackpot is of the CashLink kind
 * and both scene holders exist; activation announces the holders and disables the bottom panel.
 * While active, bet changes, respin ends, the end of init and the end of free spins each publish a
 * tier number on the jackpot topic, worked out against the first two pools' minimum bets. Free
 * spins pause tier tracking by detaching the bet-change handler, and their end resumes it. A
 * JackpotSelected result from the eligibility flow moves the bet up or down to suit the chosen
 * jackpot.
 */
using System;
using Core.Controllers;
using Core.Controllers.Infra.Events;
using Core.Networking;
using EventBus;
using BetCalculator = BRITEVEX.Machines.UI.Popups.OutOfCoins.BetCalculator;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame.StateMachine.States;
using SYDENOR.AudioSystem;
using SF.Common.Controllers;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Models;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.Eligibility.API.Controllers;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.CommonGameContracts;
using BRITEVEX.Jackpot.API;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.LobbyView.UI;
using BRITEVEX.Machines.Common;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.Popups.Ifs.LuckierWheel;
using BRITEVEX.Machines.Controllers.Popups.InAppSales.Base.Controllers;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Events.EventArgs;
using BRITEVEX.Machines.Events.EventsData;
using BRITEVEX.Machines.InApp.Common;
using BRITEVEX.Machines.Models.Sound;
using BRITEVEX.Machines.Networking;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Condition;
using BRITEVEX.Machines.Slots.Components.CurrencyPickerComponents.Factories;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.WhammyMinigameEntryPointNotification;
using BRITEVEX.Machines.Slots.Components.SlotComponentConditions;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Enums;
using BRITEVEX.Machines.Slots.Games.Common.Interfaces.WinTracker;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.SlotEventDispatcher;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.Machines.Common.ProjectServices.Analytics.EventArguments;
using BRITEVEX.FeatureInfo.API.Entities;
using BRITEVEX.Machines.Controllers.Common.Handlers.Events.OwnerObjectHandledEventsArgs;
using BRITEVEX.Machines.Slots.Components.Common;
using BRITEVEX.Machines.Events.EventsData.Common;
using BRITEVEX.Shared.Utils;
using BRITEVEX.Machines.Common.ProjectServices.Analytics;
using BRITEVEX.Machines.Common.ProjectServices.SpinProvider;
using BRITEVEX.Machines.Models;
using BRITEVEX.Machines.Models.Reward;
using BRITEVEX.Machines.SlotsTime;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.Animation;
using BRITEVEX.Machines.Utils.Speech;
using BRITEVEX.SlotTournaments.Model.Response;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.SlotTournaments;
using BRITEVEX.SlotTournaments.Model.Response.Low.Respin;
using BRITEVEX.SlotTournaments.Model.Utils;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups
{
    public class CashLinkJackpotComponent : SlotComponentBase
    {
        /// <summary>
        /// Ids searched breadth-first in the root scene; the component activates only if both nodes
        /// are found.
        /// </summary>
        const string FeaturesHolderId = "CashLinkHolder";
        const string PanelHolderId = "CashLinkPanelHolder";

        /// <summary>
        /// When set, a NotEligible jackpot selection lowers the bet below the first eligibility bet
        /// instead of raising it; it has effect only if a first eligibility bet was read.
        /// </summary>
        public bool SetMaxNonEligibilityBet;
        /// <summary>
        /// Decides which respin feature values count as independent-reels modes; if it is left
        /// null, OnInitialize fills it with the default cash-slot mode ids.
        /// </summary>
        public ICashReelsModeIdSelector CashReelsModeIdSelector;

        private readonly BetCalculator _betCalculator;
        private readonly BetManager _betManager;
        private readonly ICompositeTotalBet _compositeTotalBet;
        private readonly IEventBusService _eventBusService;
        private readonly IEventBusService _busService;
        private readonly GenericCommandProxy _commandProxy;

        /// <summary>
        /// True only after OnInitialize found an online CashLink jackpot and both holders; _pools
        /// is assigned whenever this is true, and OnStart, OnStop and the handlers do nothing while
        /// it is false.
        /// </summary>
        private bool _isActive;

        private JackpotPool[] _pools;

        /// <summary>
        /// Handle for the JackpotSelected subscription, disposed in OnStop.
        /// </summary>
        private IDisposable _cashLinkJackpotSelectedSubcription;

        /// <summary>
        /// Smallest bet of the first eligibility screen; -1 means none was found, which disables
        /// the lower-bet branch of JackpotSelected.
        /// </summary>
        private double _minEligibilityBet = -1;

        public CashLinkJackpotComponent(
            BetCalculator betCalculator, BetManager betManager,
            ICompositeTotalBet compositeTotalBet, IEventBusService eventBusService, IEventBusService busService, GenericCommandProxy commandProxy
        )
        {
            _betCalculator = betCalculator;
            _betManager = betManager;
            _compositeTotalBet = compositeTotalBet;
            _eventBusService = eventBusService;
            _busService = busService;
            _commandProxy = commandProxy;
        }

        /// <summary>
        /// While active, the two simple events are handled here and return false without reaching
        /// the base; when inactive, and for any other event, the base decides.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "RespinEnd"))
            {
                if (_isActive)
                {
                    BetManagerOnTotalBetChanged();
                    return false;
                }
            }
            else if (SimpleEventWithId.TryGetSimpleEventData(e, "ChangeEngineRespinFeature", out IntEventData respinFeature))
            {
                if (_isActive)
                {
                    // A switch into an independent-reels mode first republishes the tier and then
                    // publishes 3, so 3 is the last value subscribers receive for that change;
                    // other modes publish nothing.
                    if (CashReelsModeIdSelector.IndependentReelsModeIds.ContainsValue(respinFeature.Value))
                    {
                        BetManagerOnTotalBetChanged();
                        _eventBusService.Publish("BRITEVEX.Jackpots", "CashLinkBetChanged", 3);
                    }

                    return false;
                }
            }

            return base.HandleEvent(e);
        }

        protected override void OnInitialize()
        {
            // Filled here so HandleEvent always has a selector to query.
            if (CashReelsModeIdSelector == null)
            {
                CashReelsModeIdSelector = new CashReelsModeIdSelector(CashSlotConstants.DefaultReelsModeIds, CashSlotConstants.IndependentReelsModeIds);
            }

            // Looked up before the offline check, but used only when a CashLink jackpot is
            // returned.
            var featureHolder = GameEnvironment.RootScene.BfSearch<ContainerNode>(FeaturesHolderId);
            var panelHolder = GameEnvironment.RootScene.BfSearch<ContainerNode>(PanelHolderId);

            // In full offline mode the component stays inactive, so OnStart attaches no handlers.
            if (OfflineModeOptions.FullOffline)
            {
                return;
            }

            // Synchronous command to the jackpot service keyed by this game's id; a null result
            // leaves the component inactive.
            var jackpot = _commandProxy.ExecuteSync<JackpotGame>("BRITEVEX.Jackpots", "GetJackpotGame", GameId);

            if (jackpot != null)
            {
                if (jackpot.Jackpot.JackpotKind == JackpotKind.CashLink)
                {
                    if (featureHolder != null && panelHolder != null)
                    {
                        // The bottom panel disabled just below stays disabled until
                        // InitToIdleOnFinished enables it at the end of the init-to-idle
                        // transition.
                        _isActive = true;
                        _busService.Publish("BRITEVEX.Machines:CashLink", "Initialized", new CashLinkJackpotParams(featureHolder, panelHolder, GameId));
                        (new DisableBottomPanelCommand()).Execute();
                        _pools = jackpot.Jackpot.Pools;
                        // Only the first bet of the first eligibility screen is kept; with no
                        // screens or no bets, _minEligibilityBet stays -1.
                        if (jackpot.EligibilityScreens.Length > 0)
                        {
                            if (jackpot.EligibilityScreens[0].bets.Length > 0)
                            {
                                _minEligibilityBet = jackpot.EligibilityScreens[0].bets[0];
                            }
                        }
                    }
                }
            }
        }

        protected override void OnStart()
        {
            base.OnStart();

            // Handlers are attached only when active, and OnStop detaches the same set under the
            // same check.
            if (_isActive)
            {
                StateMachine.InitGame.Exited += InitGameOnExited;
                StateMachine.InitToIdle.Finished += InitToIdleOnFinished;
                StateMachine.InitToFreeSpinRecovery.Triggered += InitToFreeSpinRecoveryOnTriggered;
                GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
                GameEnvironment.SlotState.StopGeneralFreeSpins += OnStopFreeSpins;
                _cashLinkJackpotSelectedSubcription = _eventBusService.Subscribe<EligibilityResult>("BRITEVEX.Jackpots", "JackpotSelected", JackpotSelected);
                _betManager.TotalBetChanged += BetManagerOnTotalBetChanged;
            }
        }

        private void InitGameOnExited()
        {
            // When initialization ends, the current tier and the bet manager's maximum total bet
            // are published, so listeners start from the restored bet.
            BetManagerOnTotalBetChanged();
            _eventBusService.Publish("BRITEVEX.Machines:MachinesActivity", "GetMaxTotalBet", _betManager.MaxTotalBet);
        }

        /// <summary>
        /// Announces that free spins started, then pauses tier tracking by detaching the bet-change
        /// handler until OnStopFreeSpins reattaches it.
        /// </summary>
        protected void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            _eventBusService.PublishSimple("BRITEVEX.Jackpots", "CashLinkFreeSpinsStarted");
            _betManager.TotalBetChanged -= BetManagerOnTotalBetChanged;
        }

        protected override void OnStop()
        {
            if (_isActive)
            {
                StateMachine.InitGame.Exited -= InitGameOnExited;
                StateMachine.InitToIdle.Finished -= InitToIdleOnFinished;
                // Detaching the bet-change handler again is harmless if free spins already removed
                // it, because removing an absent delegate from an event does nothing.
                _cashLinkJackpotSelectedSubcription.DisposeIfNotNull();
                _betManager.TotalBetChanged -= BetManagerOnTotalBetChanged;
                GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
                GameEnvironment.SlotState.StopGeneralFreeSpins -= OnStopFreeSpins;
                StateMachine.InitToFreeSpinRecovery.Triggered -= InitToFreeSpinRecoveryOnTriggered;
            }

            base.OnStop();
        }

        /// <summary>
        /// Maps the current total bet to a tier, which needs at least two pools. Example with pool
        /// minimums 100 and 500: a bet of 50 publishes 2, bets from 100 to 499 publish 0, and 500
        /// or more publishes 1.
        /// </summary>
        private void BetManagerOnTotalBetChanged()
        {
            if (_isActive)
            {
                if (_betManager.TotalBet < _pools[0].MinBetAmount)
                {
                    _eventBusService.Publish("BRITEVEX.Jackpots", "CashLinkBetChanged", 2);
                }
                else if (_betManager.TotalBet >= _pools[0].MinBetAmount && _betManager.TotalBet < _pools[1].MinBetAmount)
                {
                    _eventBusService.Publish("BRITEVEX.Jackpots", "CashLinkBetChanged", 0);
                }
                else
                {
                    _eventBusService.Publish("BRITEVEX.Jackpots", "CashLinkBetChanged", 1);
                }
            }
        }

        /// <summary>
        /// Recovering into free spins at startup pauses tier tracking the same way a normal
        /// free-spins start does.
        /// </summary>
        private void InitToFreeSpinRecoveryOnTriggered(Monosyne.Events.Event @event)
        {
            _eventBusService.PublishSimple("BRITEVEX.Jackpots", "CashLinkFreeSpinsStarted");
            _betManager.TotalBetChanged -= BetManagerOnTotalBetChanged;
        }

        /// <summary>
        /// Closes the startup sequence: announces that free spins ended and re-enables the bottom
        /// panel that was disabled on activation.
        /// </summary>
        private void InitToIdleOnFinished()
        {
            _eventBusService.PublishSimple("BRITEVEX.Jackpots", "CashLinkFreeSpinsEnded");
            (new EnableBottomPanelCommand()).Execute();
        }

        private void JackpotSelected(EligibilityResult result)
        {
            // A status of None only republishes the tier for the current bet; any other status
            // changes the bet.
            if (result.Status != EligibilityStatus.None)
            {
                // Example: with the flag set, a NotEligible result and a first eligibility bet of
                // 1000, the bet is moved to 999 or below. Otherwise the bet is raised to at least
                // the composite total of the result's bet.
                if (SetMaxNonEligibilityBet && result.Status == EligibilityStatus.NotEligible && _minEligibilityBet > -1)
                {
                    _betCalculator.ChangeTotalBetLowerOrEqualThen(_minEligibilityBet - 1);
                }
                else
                {
                    _betCalculator.ChangeTotalBetHigherOrEqualThen(_compositeTotalBet.GetCompositeTotalBet(result.TotalBet));
                }
            }
            else
            {
                BetManagerOnTotalBetChanged();
            }
        }

        /// <summary>
        /// Resumes tier tracking after free spins: republishes the tier, announces the end, then
        /// reattaches the bet-change handler detached when they started.
        /// </summary>
        private void OnStopFreeSpins(SpinResponseEx spinResponseEx)
        {
            BetManagerOnTotalBetChanged();
            _eventBusService.PublishSimple("BRITEVEX.Jackpots", "CashLinkFreeSpinsEnded");
            _betManager.TotalBetChanged += BetManagerOnTotalBetChanged;
        }
    }
}
