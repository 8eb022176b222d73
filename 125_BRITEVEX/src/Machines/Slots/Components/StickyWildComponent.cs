/*
 * Makes wild icons sticky during general free spins. It builds two sticky-icon systems on the reel
 * entities engine, one for the AccelerationInterpolate component and one for
 * BrakingCalculationInfo. When free spins start, it swaps the draw order of the line renderer and
 * the animated icon renderer and registers both systems. When free spins end, it swaps the draw
 * order back, unregisters both systems and removes every sticky icon entity. The two systems are
 * created once in OnInitialize and reused for each free-spin round.
 */
using ReelsEngine.Components;
using ReelsEngine.ReelMachine;
using EventBus;
using EventBus.Extensions;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Games.Common.StickyIcons;
using ReelsEngine.Systems;
using XLog;
using Core;
using Core.Characteristics;

namespace BRITEVEX.Machines.Slots.Components
{
    public class StickyWildComponent : SlotComponentBase
    {
        protected override void OnInitialize()
        {
            _antiAccelerationSystem =
                StickyIconUtils.CreateSystem(GameEnvironment.ReelEngine.EntitiesEngine, ComponentNames.AccelerationInterpolate);

            _antiBreakingSystem =
                StickyIconUtils.CreateSystem(GameEnvironment.ReelEngine.EntitiesEngine, ComponentNames.BrakingCalculationInfo);
        }

        protected override void OnStart()
        {
            // Both handlers are removed in OnStop, so a stopped component no longer registers or
            // unregisters systems.
            GameEnvironment.SlotState.StartGeneralFreeSpins += OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins += OnEndFreeSpins;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= OnStartFreeSpins;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= OnEndFreeSpins;
        }

        protected virtual void OnStartFreeSpins(SpinResponseEx spinResponseEx)
        {
            RegisterWildStickySystems();
        }

        protected virtual void OnEndFreeSpins(SpinResponseEx spinResponseEx)
        {
            // A swap is its own inverse. If the line parent has order 5 and the sticky parent 10,
            // the start swap gives 10 and 5, and this call restores 5 and 10.
            SwapDrawOrder();
            
            // The engine is read from the system before it is unregistered and is then used to
            // clear the sticky entities.
            var engine = _antiAccelerationSystem.Engine;
            
            _antiAccelerationSystem.Unregister();
            _antiBreakingSystem.Unregister();
            
            engine.RemoveAllStickyIconEntities();
        }

        protected virtual void RegisterWildStickySystems()
        {
            SwapDrawOrder();
            
            _antiAccelerationSystem.Register();
            _antiBreakingSystem.Register();
        }

        protected virtual void SwapDrawOrder()
        {
            var lineNode = GameEnvironment.LineRenderObject as Monosyne.Scene.V3.AbstractNode;
            var stickyNode = GameEnvironment.AnimIconRenderObject as Monosyne.Scene.V3.AbstractNode;

            // If either render object is not an AbstractNode, no swap happens at start or end, so
            // the orders stay unchanged.
            if (lineNode == null || stickyNode == null)
                return;

            // Swaps the draw orders of the parent nodes, not of the render nodes themselves.
            var lineRendererDrawOrder = lineNode.Parent.DrawOrder;
            lineNode.Parent.DrawOrder = stickyNode.Parent.DrawOrder;
            stickyNode.Parent.DrawOrder = lineRendererDrawOrder;
        }
        
        private Monosyne.Entities.AbstractSystem _antiAccelerationSystem;
        private Monosyne.Entities.AbstractSystem _antiBreakingSystem;
    }
}
