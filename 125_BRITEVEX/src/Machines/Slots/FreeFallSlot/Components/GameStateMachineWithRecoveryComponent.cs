/*
 * Variant of the free-fall state machine component that creates a GameStateMachineWithRecovery,
 * with the same game, frame pulse and owner arguments. The feature manager component is required
 * here, while the base makes it optional. Stop handling is inherited unchanged.
 */
using Monosyne;

using ReelsEngine.BaseGame.StateMachine;

using BRITEVEX.AutofacExtensions.Factories;

using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;

namespace BRITEVEX.Machines.Slots.FreeFallSlot.Components
{
    internal class GameStateMachineWithRecoveryComponent : GameStateMachineComponent
    {
        public GameStateMachineWithRecoveryComponent(
            ServiceComponentsHolder serviceComponentsHolder,
            ICommandFactory commandFactory,
            FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, commandFactory, featureManagerComponent)
        {
        }

        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            return new GameStateMachineWithRecovery<SpinResponseEx>(Game, GameEnvironment.RootScene.GetFramePulse(), this);
        }
    }
}
