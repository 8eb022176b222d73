/*
 * Keeps the looping background sound going while the begin-free-spins popup is shown. For the
 * length of that state it adds the sound node to the tickable object and starts the sound again if
 * free spins or autospins are on.
 */
using Monosyne.Ext;
using SF.Common.Extensions;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Events;
using Monosyne.Core;

namespace BRITEVEX.Machines.Slots.Components
{
    internal class FreeSpinsPlayedOnPopupsSoundComponent : FreeSpinsInfiniteSoundComponent
    {
        protected override void OnStart()
        {
            base.OnStart();
            StateMachine.BeginFreeSpins.Entered += AddToTickable;
            StateMachine.BeginFreeSpins.Exited += RemoveFromTickable;
        }

        protected override void OnStop()
        {
            StateMachine.BeginFreeSpins.Entered -= AddToTickable;
            StateMachine.BeginFreeSpins.Exited -= RemoveFromTickable;
            base.OnStop();
        }

        /// <summary>
        /// The base class stops the sound when this state is entering. This handler runs once it
        /// has been entered, attaches the node and then calls RestoreBackgroundSound so the sound
        /// starts again.
        /// </summary>
        private void AddToTickable()
        {
            GameEnvironment.TickableObject.AddChild(_bgSound);
            RestoreBackgroundSound();
        }

        private void RemoveFromTickable()
        {
            GameEnvironment.TickableObject.RemoveChild(_bgSound);
        }
    }
}
