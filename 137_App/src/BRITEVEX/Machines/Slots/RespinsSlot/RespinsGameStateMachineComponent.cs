// Written from the program's callers (the respins' sticky-wild components): BRITEVEX.Machines.Slots.RespinsSlot
// .RespinsGameStateMachineComponent, the game state machine component of a machine with respins: the machine it makes is the
// respin state machine (its respin states are what the sticky wilds follow), kept as RespinStateMachine.
using Monosyne;
using Monosyne.Ext;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
    public class RespinsGameStateMachineComponent : GameStateMachineComponent
    {
        public RespinsGameStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        public RespinsGameStateMachine<SpinResponseEx> RespinStateMachine { get; private set; }

        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            RespinStateMachine = new RespinsGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this);
            return RespinStateMachine;
        }
    }
}
