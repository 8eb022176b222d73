/*
 * Sends the player back to the lobby when the end-of-respins state is left. It casts the game
 * state machine to the respin machine type and subscribes only when that machine has a Respins
 * state; OnDispose undoes the same subscription under the same check.
 */
using BRITEVEX.Contracts.Arena;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.Machines.Slots.Games.Common.ExtendedStateMachine.GameStateMachine.Respin;

namespace BRITEVEX.Machines.Slots.Components
{
    public class BackToLobbyEndOfRespinComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Direct cast: a state machine of any other type throws InvalidCastException here.
            var extendedRespinGameStateMachine = (ExtendedRespinGameStateMachine<SpinResponseEx>)GameEnvironment.GameStateMachine;
            if (extendedRespinGameStateMachine.Respins != null)
                extendedRespinGameStateMachine.EndOfRespins.Exited += OnEndOfRespinsEntered;
        }
        
        protected override void OnDispose()
        {
            base.OnDispose();
            var extendedRespinGameStateMachine =
                (ExtendedRespinGameStateMachine<SpinResponseEx>) GameEnvironment.GameStateMachine;
            if (extendedRespinGameStateMachine.Respins != null)
                extendedRespinGameStateMachine.EndOfRespins.Exited -= OnEndOfRespinsEntered;
        }

        private void OnEndOfRespinsEntered()
        {
            // A new command with ArenaDestination.None is created and executed on each call.
            var backToLobbyCommand = new BackToLobbyCommand(GameEnvironment.SlotEventDispatcher, ArenaDestination.None);
            backToLobbyCommand.Execute();
        }
    }
}
