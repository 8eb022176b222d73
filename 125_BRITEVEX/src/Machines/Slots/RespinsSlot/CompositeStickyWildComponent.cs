/*
 * Switches two entity systems on for respins and free spins and off when they end, swapping the
 * draw order of the line and icon layers each time. OnInitialize builds the systems for the
 * acceleration-interpolation and braking-info components. OnStart hooks the respin state machine
 * and the free-spin events to RegisterStickySystems and UnregisterStickySystems, and OnStop
 * removes the same five handlers. Unregistering also calls RemoveAllStickyIconEntities on the
 * engine the systems belong to.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Models;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using ReelsEngine.Components;
using ReelsEngine.Systems;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using BRITEVEX.Machines.UI;

namespace BRITEVEX.Machines.Slots.RespinsSlot
{
    internal class CompositeStickyWildComponent : SlotComponentBase
    {
        private readonly RespinsGameStateMachineComponent _respinsGameStateMachineComponent;
        private AbstractSystem _antiAccelerationSystem;
        private AbstractSystem _antiBreakingSystem;

        public CompositeStickyWildComponent(RespinsGameStateMachineComponent respinsGameStateMachineComponent)
        {
            _respinsGameStateMachineComponent = respinsGameStateMachineComponent;
        }

        protected override void OnInitialize()
        {
            // Both systems are built once here, so every later register or unregister reuses the
            // same two instances.
            _antiAccelerationSystem = StickyIconUtils.CreateSystem(GameEnvironment.ReelEngine.EntitiesEngine, ComponentNames.AccelerationInterpolate);
            _antiBreakingSystem = StickyIconUtils.CreateSystem(GameEnvironment.ReelEngine.EntitiesEngine, ComponentNames.BrakingCalculationInfo);
        }

        protected override void OnStart()
        {
            // Both entering recovery and a fresh start of respins register the systems; only the
            // end of respins unregisters them.
            _respinsGameStateMachineComponent.RespinStateMachine.RespinsRecovery.Entering += RegisterStickySystems;
            _respinsGameStateMachineComponent.RespinStateMachine.BeginRespins.Entering += RegisterStickySystems;
            _respinsGameStateMachineComponent.RespinStateMachine.EndOfRespins.Entered += UnregisterStickySystems;
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnEndFreeSpins;
        }

        protected override void OnStop()
        {
            // Must mirror OnStart handler for handler, or a stopped component keeps toggling the
            // systems.
            _respinsGameStateMachineComponent.RespinStateMachine.RespinsRecovery.Entering -= RegisterStickySystems;
            _respinsGameStateMachineComponent.RespinStateMachine.BeginRespins.Entering -= RegisterStickySystems;
            _respinsGameStateMachineComponent.RespinStateMachine.EndOfRespins.Entered -= UnregisterStickySystems;
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnEndFreeSpins;
        }

        private void OnEndFreeSpins(Networking.Model.SpinResponseEx obj)
        {
            UnregisterStickySystems();
        }

        private void OnStartFreeSpins(Networking.Model.SpinResponseEx obj)
        {
            RegisterStickySystems();
        }

        private void UnregisterStickySystems()
        {
            // Swapping again undoes the swap made when registering.
            SwapDrawOrder();
            // The engine is read before the systems are unregistered and is then used to clear the
            // sticky icon entities.
            var engine = _antiAccelerationSystem.Engine;
            _antiAccelerationSystem.Unregister();
            _antiBreakingSystem.Unregister();
            engine.RemoveAllStickyIconEntities();
        }

        private void RegisterStickySystems()
        {
            SwapDrawOrder();
            _antiAccelerationSystem.Register();
            _antiBreakingSystem.Register();
        }

        /// <summary>
        /// The swap is its own inverse: with line layer order 5 and icon layer order 10, one call
        /// gives 10 and 5 and a second call restores 5 and 10. The layers therefore end as they
        /// began only if every register is paired with an unregister.
        /// </summary>
        private void SwapDrawOrder()
        {
            var linesSceneObject = GameEnvironment.LineRenderObject as LinesSceneObject;
            var iconsSceneObject = GameEnvironment.AnimIconRenderObject as IconsSceneObject;
            // If either render object is missing or is not the expected scene type, the draw order
            // stays unchanged.
            if (linesSceneObject == null || iconsSceneObject == null)
                return;

            var drawOrderTemp = linesSceneObject.Parent.DrawOrder;
            linesSceneObject.Parent.DrawOrder = iconsSceneObject.Parent.DrawOrder;
            iconsSceneObject.Parent.DrawOrder = drawOrderTemp;
        }
    }
}
