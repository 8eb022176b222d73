/*
 * Fills the provider table for network responses in the constructor, pairing each NRE response
 * type with the result type its provider yields, so the table is complete once construction
 * returns.
 */
using System;
using Autofac;
using ReelsEngine.BaseGame.ReelNetAPI;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Networking.Providers;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Networking
{
    public class MachinesProviderFactory : ProviderFactory
    {
        private readonly ILifetimeScope _scope;

        public MachinesProviderFactory(Lazy<GameStateMachineComponent> stateMachine, ILifetimeScope scope)
        {
            _scope = scope;
            RegisterProviders(stateMachine);
        }

        private void RegisterProviders(Lazy<GameStateMachineComponent> stateMachine)
        {
            // One spin provider instance is both handed to the start-game provider and registered
            // for spin responses, so the two share it.
            var spinProvider = new NreSpinResponseProvider(stateMachine, _scope);
            Register<NreStartGameResponse, StartGameResponseEx>(new NreStartGameResponseProvider(spinProvider));
            Register<NreSpinResponse, SpinResponseEx>(spinProvider);
            Register<NreBonusGameResponse, CommonResponse>(new NreBonusResponseProvider());
            Register<NreSpinMiniGameWinResponse, SpinMiniGameWinResponse>(new NreSpinMiniGameWinResponseProvider());
        }
    }
}
