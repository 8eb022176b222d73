/*
 * Installs the game's respin-aware state machine into the data-driven state machine component.
 * CreateGameStateMachine builds SinfulWinsRespinsGameStateMachine from the game, the root scene's
 * frame pulse, and the component itself acting as spin requestor. That machine overrides two
 * transition factories: ending respins to Idle and requesting a free-spin stop both use the
 * narrowed transitions from the Transitions folder. Each factory passes the base machine's target
 * state (Idle or Stopping) and its ResponseHolder, so these transitions read the same responses as
 * the rest of the machine.
 */
using ReelsEngine.BaseGame.StateMachine;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using BRITEVEX.Machines.Slots.Games.Common.FeatureManager.Components;
using BRITEVEX.Machines.Slots.NoWinLinesSlot;
using BRITEVEX.Machines.Slots.RespinsSlot;
using BRITEVEX.Machines.Slots.RespinsSlot.Transitions;
using Monosyne.Fsm;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Game375.Slot.StateMachine.Transitions;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.AutofacExtensions.Factories;

namespace BRITEVEX.Machines.Slots.Games.Game375.Slot.StateMachine
{
    public class SinfulWinsGameStateMachineComponent : DataDrivenGameStateMachineComponent
    {
        public SinfulWinsGameStateMachineComponent(ServiceComponentsHolder serviceComponentsHolder, IAnalyzeResponse featureBuilderComponent, BRITEVEX.AutofacExtensions.Factories.ICommandFactory commandFactory, FeatureManagerComponent featureManagerComponent)
            : base(serviceComponentsHolder, featureBuilderComponent, commandFactory, featureManagerComponent)
        {
        }

        protected override GameStateMachine<SpinResponseEx> CreateGameStateMachine()
        {
            // The component passes itself as the ISpinRequestor the machine uses for spin
            // requests.
            return new SinfulWinsRespinsGameStateMachine<SpinResponseEx>(_game, GameEnvironment.RootScene.GetFramePulse(), this);
        }

    }

    /// <summary>
    /// Only the two transition factories below change; all other states and transitions come from
    /// FeatureRespinGameStateMachine.
    /// </summary>
    class SinfulWinsRespinsGameStateMachine<TResponse> : FeatureRespinGameStateMachine<TResponse> where TResponse : SpinResponseEx
    { 
        public SinfulWinsRespinsGameStateMachine(Monosyne.Game game, Monosyne.IFramePulse pulse, ISpinRequestor<TResponse> spinRequestor) : base (game, pulse, spinRequestor)
        {
        }

        protected override EndRespinsToIdle<TResponse> CreateEndRespinsToIdle()
        {
            return new SinfulWinsEndRespinsToIdle<TResponse>(Idle, ResponseHolder);
        }

        protected override MakeRequestToStopFreeSpin<TResponse> CreateMakeRequestToStopFreeSpinTransition()
        {
            return new SinfulWinsMakeRequestToStopFreeSpin<TResponse>(Stopping, ResponseHolder);
        }
    }
}
