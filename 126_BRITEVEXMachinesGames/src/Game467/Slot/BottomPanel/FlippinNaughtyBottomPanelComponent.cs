/*
 * Bottom panel that adds bonus-game prizes to the displayed total win. OnInitialize subscribes to
 * "BonusGameFinishedWithPrize" on the "BRITEVEX.BonusGame" channel, and OnDispose releases that
 * subscription. During free spins, a BonusGameEndedEvent amount is added to the running total
 * instead of going through the base total-win handling.
 */
using System;
using System.Collections.Generic;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using BRITEVEX.BonusGame.Common;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.StaticAssetsLoadingSettings;
using SF.Common.View;

namespace BRITEVEX.Machines.Games.Game467.Slot.BottomPanel
{
    public class FlippinNaughtyBottomPanelComponent : FaceliftBottomPanelComponent
    {
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Holds the subscription handles made in OnInitialize so that OnDispose can release them.
        /// </summary>
        private readonly List<IDisposable> _subscriptions;

        public FlippinNaughtyBottomPanelComponent(
            Monosyne.Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autoSpinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusService eventBusService)
            : base(
                   game,
                   betManager,
                   uiFactory,
                   loadingOverlayFactory,
                   propertyProvider,
                   machinesEventAggregator,
                   eventBusPublisher,
                   autoSpinFeature,
                   compositeTotalBet,
                   innerCircleAvailableSettings,
                   eventBusService)
        {
            _eventBusService = eventBusService;
            _subscriptions = new List<IDisposable>();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // The payload arrives as object and is type-checked in the handler.
            _subscriptions.Add(_eventBusService.Subscribe<object>("BRITEVEX.BonusGame",
                                                                  "BonusGameFinishedWithPrize",
                                                                  BonusGameFinishedWithPrize,
                                                                  null));
        }

        protected override void OnDispose()
        {
            // The handles are disposed before base teardown. Clear empties the list, so a second
            // OnDispose has nothing left to dispose.
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            base.OnDispose();
        }

        void BonusGameFinishedWithPrize(object data)
        {
            // A payload of any other type, or null, is ignored.
            if (data is BonusGameWinDataDto bonusGameWinDataDto)
            {
                BottomPanel.TotalWinValue();

                // The prize is added to the running total rather than replacing it.
                ShowTotalWinInfo.AddTotalWin(bonusGameWinDataDto.WinAmount);
            }
        }

        protected override void SetTotalWin(WinAmountEvent winEvent)
        {
            // Both conditions must hold. In the base game, or for other win events, the base logic
            // sets the total as usual. During free spins, a bonus-game end adds its amount to the
            // accumulated free-spin total.
            if(CurrentResponse.Spin.WasFreeSpin && winEvent is BonusGameEndedEvent)
            {
                ShowTotalWinInfo.AddTotalWin(winEvent.WinAmount);
            }
            else
            {
                base.SetTotalWin(winEvent);
            }
        }
    }
}
