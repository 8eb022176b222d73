/*
 * Builds the share-enabled end-of-free-spins popup for a slot. It keeps the base component's flow
 * and replaces only popup creation, passing the free-spins amount and total, a share flag, and the
 * machine-wide sharing setting. The flag reads the previous response held by the state machine's
 * MakeRequest state, so it reflects the answer that led into this one rather than the current
 * answer.
 */
using Autofac;
using Core;
using Core.Controllers.Annotations;
using Core.Extra;
using Core.Networking;
using Core.Utils;
using EventBus;
using EventBus.Defaults;
using EventBus.Extensions;
using Monosyne.Actions.Instant;
using Monosyne.Actions.Interval;
using Monosyne.Attributes;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine.BaseGame;
using ReelsEngine.BaseGame.ReelNetAPI;
using ReelsEngine.BaseGame.StateMachine.States;
using ReelsEngine.Machines.Common.Components;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.CSharpToLuaLibrary.CSharpLibrary;
using SF.Common.Localization;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AddOnAdv.Popups;
using BRITEVEX.AddOnAdv.Services.Arena;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.CommonViews.Contracts;
using BRITEVEX.CommonViews.Models;
using BRITEVEX.CommonViews.Overlays;
using BRITEVEX.CommonViews.Widgets;
using BRITEVEX.ConnectionBackend;
using BRITEVEX.Eligibility.API;
using BRITEVEX.Eligibility.API.Controllers;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.CommonGameContracts;
using BRITEVEX.Extra;
using BRITEVEX.FeatureInfo.API.Entities;
using BRITEVEX.FirebaseAuth.API;
using BRITEVEX.InApp.Production.Api;
using BRITEVEX.Jackpot.API;
using BRITEVEX.Jackpot.API.Model;
using BRITEVEX.Jackpot.API.Parameters;
using BRITEVEX.LobbyView.UI;
using BRITEVEX.Machines.Common;
using BRITEVEX.Machines.Common.ProjectServices.Analytics;
using BRITEVEX.Machines.Common.ProjectServices.Analytics.EventArguments;
using BRITEVEX.Machines.Common.ProjectServices.AutoSpinProvider;
using BRITEVEX.Machines.Common.ProjectServices.SpinProvider;
using BRITEVEX.Machines.Controllers.Common.Handlers.Events.OwnerObjectHandledEventsArgs;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Controllers.Popups.Ifs.LuckierWheel;
using BRITEVEX.Machines.Controllers.Popups.InAppSales.Base;
using BRITEVEX.Machines.Controllers.Popups.InAppSales.Base.Controllers;
using BRITEVEX.Machines.Controllers.Popups.MegaWin;
using BRITEVEX.Machines.Events;
using BRITEVEX.Machines.Events.EventArgs;
using BRITEVEX.Machines.Events.EventsData;
using BRITEVEX.Machines.Events.EventsData.Common;
using BRITEVEX.Machines.Feature.OnlineVolumes.Controllers;
using BRITEVEX.Machines.Feature.OnlineVolumes.Services;
using BRITEVEX.Machines.InApp.Common;
using BRITEVEX.Machines.Models.Sound;
using BRITEVEX.Machines.Networking;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.ProjectCommon.Components.AllInOneStackBook;
using BRITEVEX.Machines.ProjectCommon.Components.DailyLimitLock;
using BRITEVEX.Machines.ProjectCommon.Components.Overlays;
using BRITEVEX.Machines.ProjectCommon.UI.ArenaNotification;
using BRITEVEX.Machines.ProjectCommon.UI.PowerUpSelect;
using BRITEVEX.Machines.ProjectCommon.UI.StartScreen;
using BRITEVEX.Machines.ServiceButtons;
using BRITEVEX.Machines.Slots.Components.Common;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Components.Condition;
using BRITEVEX.Machines.Slots.Components.CurrencyPickerComponents.Factories;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.LobbyPopups.WhammyMinigameEntryPointNotification;
using BRITEVEX.Machines.Slots.Components.PopupsComponents.Unified;
using BRITEVEX.Machines.Slots.Components.SlotComponentConditions;
using BRITEVEX.Machines.Slots.Components.Winplate;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelsModeSelector;
using BRITEVEX.Machines.Slots.Games.Common.Commands.BottomPanel;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Enums;
using BRITEVEX.Machines.Slots.Games.Common.Interfaces.WinTracker;
using BRITEVEX.Machines.SlotsTime;
using BRITEVEX.Machines.UI.Popups;
using BRITEVEX.Machines.Utils;
using BRITEVEX.Machines.Utils.Animation;
using BRITEVEX.Machines.Utils.Speech;
using BRITEVEX.Machines.Utils.VfxTools;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.Shared.Features;
using BRITEVEX.Shared.Rewards;
using BRITEVEX.Shared.Utils;
using BRITEVEX.SlotEventDispatcher.EventData;
using BRITEVEX.SlotTournaments;
using BRITEVEX.SlotTournaments.Model.Response;
using BRITEVEX.SlotTournaments.Model.Response.Low.Respin;
using BRITEVEX.SlotTournaments.Model.Utils;
using BRITEVEX.SlotTournaments.Utils;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
    class ShareEndFreespinPopupComponent : EndFreespinsWithCoinsSharePopupComponent
    {
        /// <summary>
        /// Passes the holder straight to the base and keeps no state of its own.
        /// </summary>
        public ShareEndFreespinPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder) : base(componentHolder) { }

        /// <summary>
        /// Whether gift free spins came before this answer: the opposite of the condition this component's own popup shows
        /// its share by (a previous answer with no gift free spins); 495's popup reads it.
        /// </summary>
        protected bool HadGiftFreeSpinsBeforeCurrentResponse =>
            !(StateMachine.MakeRequest.PreviousResponse != null && StateMachine.MakeRequest.PreviousResponse.GiftFreeSpins == 0);

        /// <summary>
        /// Called by the base flow with the current and previous responses; the previous parameter
        /// is not used here, and the flag reads MakeRequest's PreviousResponse instead.
        /// </summary>
        protected override PopupV3<SharingPopupResult> CreateSharingPopup(SpinResponseEx current, SpinResponseEx previous)
        {
            // The flag is true only when a previous response exists, it granted zero gift free
            // spins, and the current FreeSpinsAmount is above 0.01. Examples: zero previous gift
            // spins with an amount of 12.5 gives true; no previous response gives false; an amount
            // of exactly 0.01 gives false because the comparison is strict; three previous gift
            // spins give false whatever the amount. The sharing setting's Value is read each time
            // a popup is created.
            return MachinesUIFactory.CreateAndInitialize<ShareEndFreespinPopup>().WithParams(current.FreeSpinsAmount, current.TotalFreeSpins, (StateMachine.MakeRequest.PreviousResponse != null && StateMachine.MakeRequest.PreviousResponse.GiftFreeSpins == 0) && current.FreeSpinsAmount > 0.01).WithSharingState(MachinePopupSharingSettings.MachinePopupSharingEnabled.Value);
        }
    }
}
