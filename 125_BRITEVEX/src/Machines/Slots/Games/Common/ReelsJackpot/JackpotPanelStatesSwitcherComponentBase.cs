/*
 * Keeps a jackpot panel in step with the bet range that the current total bet falls into. The
 * panel node is looked up by scene id once during initialization. After that, a bet-range
 * selection change or a slot state init event maps the total bet to a range id. That id goes to
 * the overridable ChangeJackpotPanelStateByBetRange, which does nothing here, so subclasses supply
 * the actual panel change.
 */
using Monosyne.Scene.V3;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.BetRanges.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;
using SlotBetManager = BRITEVEX.Machines.BetManager;

namespace BRITEVEX.Machines.Slots.Games.Common.ReelsJackpot
{
    public class JackpotPanelStatesSwitcherComponentBase : SlotComponentBase
    {
        private readonly IBetRange _betRange;

        private readonly SlotBetManager _betManager;

        protected ControlNode JackpotPanel;

        private readonly string _jackpotPanelSceneId;

        protected JackpotPanelStatesSwitcherComponentBase(IBetRange betRange, SlotBetManager betManager, string jackpotPanelSceneId)
        {
            _betRange = betRange;
            _betManager = betManager;
            _jackpotPanelSceneId = jackpotPanelSceneId;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Breadth-first search from the root scene; JackpotPanel stays unset until
            // OnInitialize has run.
            JackpotPanel = GameEnvironment.RootScene.BfSearch<ControlNode>(_jackpotPanelSceneId);
        }

        /// <summary>
        /// The bet-range event still falls through to the base handler, while the state init event
        /// returns false without reaching the base.
        /// </summary>
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "BetRangeSelectedIndexChangedEvent"))
            {
                DoPanelSwitch();
            }
            if (e is SlotStateInitEvent)
            {
                DoPanelSwitch();
                return false;
            }
            return base.HandleEvent(e);
        }

        private void DoPanelSwitch()
        {
            var selectedRangeId = _betRange.GetRangeIdByTotalBet(_betManager.TotalBet);
            ChangeJackpotPanelStateByBetRange(selectedRangeId);
        }

        protected virtual void ChangeJackpotPanelStateByBetRange(int betRangeId)
        { }
    }
}
