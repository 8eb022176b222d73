/*
 * Makes entering the end-of-free-spins state reset the response's free-spins multiplier to 1 and
 * dispatch a "BonusGameEndedEvent" slot-state event. The handler is attached in OnStart and
 * detached in OnStop.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.PopupsComponents;
using BRITEVEX.Machines.Slots.Components.SeparatedFreespinsPopup;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Events;
using BRITEVEX.SlotEventDispatcher;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;

namespace BRITEVEX.Machines.Slots.Games.Game364.Slot.FreeSpins
{
    class RapidFireEndFreespinsPopupComponent : SeparatedEndFreespinsPopupComponent
    {
        public RapidFireEndFreespinsPopupComponent(EndFreespinsWithCoinsSharePopupComponentHolder componentHolder)
            : base(componentHolder)
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.EndOfFreeSpins.ParamedEntered += EndOfFreeSpinsOnParamedEntered;
        }

        private void EndOfFreeSpinsOnParamedEntered(SpinResponseEx current, SpinResponseEx previous)
        {
            // The reset happens before the dispatch, so listeners get multiplier 1. The previous
            // parameter is ignored and MakeRequest's previous response is sent instead.
            current.FreeSpinsMultiplier = 1;
            GameEnvironment.SlotEventDispatcher.Dispatch(new SlotStateBaseEvent("BonusGameEndedEvent", current, StateMachine.MakeRequest.PreviousResponse));
        }

        protected override void OnStop()
        {
            // Detaching pairs with OnStart, so a stopped component stops reacting and a restart
            // does not attach the handler twice.
            StateMachine.EndOfFreeSpins.ParamedEntered -= EndOfFreeSpinsOnParamedEntered;
            base.OnStop();
        }
    }
}
