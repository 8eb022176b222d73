/*
 * Each time the state machine enters BeginMakeRequest while the current response still has free
 * spins left, dispatches "ProcessMultiEngineNext". The handler is attached in OnStart and detached
 * in OnStop, so it stops firing once the component stops.
 */
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.Commands;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Games.Game466.Slot.OpenSesameFreeSpinsFeature.GameFields
{
    public class OpenSesameNextGameFieldUpdateComponent : SlotComponentBase
    {
        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.BeginMakeRequest.ParamedEntering += SendProcessGameFieldsEvent;
        }

        protected override void OnStop()
        {
            StateMachine.BeginMakeRequest.ParamedEntering -= SendProcessGameFieldsEvent;
            base.OnStop();
        }

        /// <summary>
        /// Ignores the current and previous responses passed in and checks CurrentResponse.
        /// </summary>
        private void SendProcessGameFieldsEvent(Machines.Networking.Model.SpinResponseEx current, Machines.Networking.Model.SpinResponseEx previous)
        {
            if (CurrentResponse.FreeSpins.Count > 0)
            {
                var dispatchEventCommand = new DispatchEventCommand(GameEnvironment.SlotEventDispatcher, new SimpleEventWithId("ProcessMultiEngineNext", null));
                dispatchEventCommand.Execute();
            }
        }
    }
}
