/*
 * Connects the game state machine to the data-driven state-machine component.
 * CreateGameStateMachine builds it over SpinResponseEx, driven by the root scene's frame pulse,
 * with the component itself as spin requestor; the constructor only forwards its services to the
 * base.
 */
using Monosyne.Ext;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using ReelsEngine.BaseGame.StateMachine;

namespace BRITEVEX.Machines.Slots.Games.Game370.Slot.StateMachine
{
    public class FancyCatsGameStateMachineComponent : DataDrivenGameStateMachineComponent
    {
        public FancyCatsGameStateMachineComponent(
            ServiceComponentsHolder serviceComponentsHolder, 
            IAnalyzeResponse featureBuilderComponent,
            ICommandFactory commandFactory, 
            FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent)
        {
        }

        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            // Passing this as the ISpinRequestor sends the machine's spin requests back to this
            // component.
            return new FancyCatsGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this);
        }
    }
}
