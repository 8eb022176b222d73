/*
 * Bottom panel that shows an average bet during chosen free spin modes. When free spins begin or
 * are recovered in one of those modes, it sets the bet manager to the All features mode, copies
 * the response's total bet in and relabels the total bet label as average bet. When free spins
 * end, it sets Available mode and the total bet label back. The mode ids come from
 * SetFreeSpinModeIds or from the "freeSpinModeIds" entry in InitData. The handlers are attached in
 * OnStart and detached in OnStop, each time before the base call.
 */
using System.Collections.Generic;
using System.Linq;
using ArtEngine.Core;
using ArtEngine.Core.ArtEngine;
using EventBus;
using Monosyne;
using ReelsEngine.BaseGame.StateMachine.States;
using SF.Common.View;
using BRITEVEX.Contracts.Property;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Autospins;
using BRITEVEX.Machines.Slots.Games.Common.CompositeTotalBet.Contracts;
using BRITEVEX.Machines.SlotEngine;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.TextResources;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents
{
    public class FaceliftAverageBetDuringFsBottomPanelComponent : FaceliftBottomPanelComponent, IFeatureCore
    {
        /// <summary>
        /// Stays null until set; OnStartFreespins calls Contains on it, so it must be assigned
        /// before any free spins start, otherwise LINQ throws ArgumentNullException.
        /// </summary>
        private int[] _freeSpinModeIds;

        #region Construction

        public FaceliftAverageBetDuringFsBottomPanelComponent(
            Game game,
            BetManager betManager,
            UIFactory uiFactory,
            IOverlayFactory loadingOverlayFactory,
            IPropertyProvider propertyProvider,
            MachinesEventAggregator machinesEventAggregator,
            IEventBusPublisher eventBusPublisher,
            AutospinFeature autospinFeature,
            ICompositeTotalBet compositeTotalBet,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IEventBusSubscriber eventBusSubscriber = null
            ) : base(
                  game,
                  betManager,
                  uiFactory,
                  loadingOverlayFactory,
                  propertyProvider,
                  machinesEventAggregator,
                  eventBusPublisher,
                  autospinFeature,
                  compositeTotalBet,
                  innerCircleAvailableSettings,
                  eventBusSubscriber
                  )
        {
        }

        /// <summary>
        /// Replaces any earlier array; called with no arguments it stores an empty array, so no
        /// free spin mode matches.
        /// </summary>
        public void SetFreeSpinModeIds(params int[] freeSpinModeIds)
        {
            _freeSpinModeIds = freeSpinModeIds;
        }

        protected override void OnStart()
        {
            // FreeSpinRecovery is hooked as well, so a session restored in the middle of free
            // spins also switches to average bet.
            StateMachine.BeginFreeSpins.ParamedEntering += OnStartFreespins;
            StateMachine.FreeSpinRecovery.ParamedEntering += OnStartFreespins;
            StateMachine.EndOfFreeSpins.ParamedExited += OnEndFreespins;

            base.OnStart();
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.ParamedEntering -= OnStartFreespins;
            StateMachine.FreeSpinRecovery.ParamedEntering -= OnStartFreespins;
            StateMachine.EndOfFreeSpins.ParamedExited -= OnEndFreespins;

            base.OnStop();
        }

        /// <summary>
        /// There is no mode id check here, so the end of any free spins resets the mode and label,
        /// even if the start was skipped.
        /// </summary>
        private void OnEndFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            BetManager.SetBetsFeaturesMode(BetsFeaturesMode.Available);
            BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Total_Bet);
        }

        private void OnStartFreespins(SpinResponseEx current, SpinResponseEx previous)
        {
            // With ids {2, 4}, a response with FreeSpinModeId 4 switches to average bet, while
            // FreeSpinModeId 3 returns and leaves the panel as it was.
            if (!_freeSpinModeIds.Contains(current.FreeSpinModeId)) return;

            BetManager.SetBetsFeaturesMode(BetsFeaturesMode.All);

            // The total bet is taken from the free spins response itself, not from the bet the
            // player last chose.
            BetManager.SetTotalBet(current.Bet.TotalBet);
            BottomPanel.SetTextIntoTotalBetLabel(AppResources.Facelift_Slot_Bottom_Panel_Average_Bet);
        }
        #endregion

        #region Implementation of ISlotComponent

        /// <summary>
        /// The base runs first; null data, or data without the key, keeps the current ids, while a
        /// present key overwrites any value from SetFreeSpinModeIds.
        /// </summary>
        public override void InitData(Dictionary<string, object> data)
        {
            base.InitData(data);
            if (data == null) return;

            if (data.ContainsKey("freeSpinModeIds"))
            {
                _freeSpinModeIds = data["freeSpinModeIds"].GetIntArr();
            }
        }
        #endregion
    }
}
