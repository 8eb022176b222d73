/*
 * Turns two game moments into tooltip trigger events sent through the slot event dispatcher.
 * Entering the BeginMakeRequest state dispatches "SPIN_EVENT". The handler for it is attached in
 * OnStart and detached in OnStop. An "AddInitAnimationsEvent" dispatches "START_GAME_EVENT", but
 * only when the current response leads into a plain regular spin. Both events carry a new empty
 * TooltipDto, and every incoming event is still passed on to the base handler.
 */
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.SlotEngine;
// using BRITEVEX.Machines.Slots.Components.Contracts; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations;
using BRITEVEX.Machines.Slots.Components.Tooltips.Implementations.Events;
using BRITEVEX.Machines.Slots.Components.Tooltips.Types;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Minigame;
using BRITEVEX.SlotEventDispatcher;
// using BRITEVEX.StateMachine.EventBus; (a namespace the program does not hold; nothing of it is used here)

namespace BRITEVEX.Machines.Slots.Components.Tooltips
{
    public class TooltipEventDispatcherComponent : SlotComponentBase
    {
        protected override void OnStart()
        {
            base.OnStart();
            
            // This handler is attached on every start and must be detached in OnStop, or repeated
            // start and stop cycles would dispatch the spin event more than once per request.
            StateMachine.BeginMakeRequest.ParamedEntering += OnSpin;
        }

        protected override void OnStop()
        {
            StateMachine.BeginMakeRequest.ParamedEntering -= OnSpin;
            
            base.OnStop();
        }
        
        protected override bool HandleEvent(IEvent e)
        {
            if (SimpleEventWithId.IsSimpleEvent(e, "AddInitAnimationsEvent"))
            {
                OnStartGame(CurrentResponse);
            }
            
            return base.HandleEvent(e);
        }

        /// <summary>
        /// This is true only when Scatter is set and ScatterType is one of the three listed
        /// strings; a matching type with Scatter false counts as not a minigame.
        /// </summary>
        private static bool IsMinigame(SpinResponseEx current) =>
            current.Scatter && (
                current.ScatterType == "MINI_GAME" || 
                current.ScatterType == "PAYING" || 
                current.ScatterType == "PAYING_WITHOUT_CHOOSE"
            );

        private void OnStartGame(SpinResponseEx current)
        {           
            // The start tooltip fires only when all four checks pass. For example, a response
            // whose next spin is regular but whose Bonus flag is set dispatches nothing.
            if (current.Spin.NextSpinWillBeRegular && 
                !current.Respin.NextSpinWillBeRespin &&
                !current.Bonus && !IsMinigame(current))
            {
                GameEnvironment.SlotEventDispatcher.Dispatch(new TooltipTriggerEvent("START_GAME_EVENT", new TooltipDto()));
            }
        }

        private void OnSpin(SpinResponseEx current, SpinResponseEx previous) =>
            GameEnvironment.SlotEventDispatcher.Dispatch(new TooltipTriggerEvent("SPIN_EVENT", new TooltipDto()));
    }
}
