/*
 * Finds the shared wild renderer node and one render icon node per slot column in the root scene.
 * It hands them to a wild activator, which becomes GameEnvironment.WildActivator.
 */
using Monosyne;
using Monosyne.Scene.V3;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Components
{
    /// <summary>
    /// Adds RenderTargetWildActivator to reel
    /// </summary>
    internal class RenderTargetWildActivatorComponent : WildActivatorComponent
    {
        protected override void OnInitialize()
        {
            var wildRenderer = GameEnvironment.RootScene.FindById<ControlNode>("render_iconWild");

            var wilds = new ControlNode[Params.SlotColumns];
            for (var i = 0; i < Params.SlotColumns; i++)
            {
                wilds[i] = GameEnvironment.RootScene.FindById<ControlNode>($"render_icon_{i}");
            }

            GameEnvironment.WildActivator = CreateWildActivator(wildRenderer, wilds);
        }

        /// <summary>
        /// Virtual, so a subclass can return another activator built from the same renderer and
        /// per-column nodes.
        /// </summary>
        protected virtual IReelAnimationActivator CreateWildActivator(ControlNode renderer, ControlNode[] wilds)
        {
            return new RenderTargetWildActivator(renderer, wilds);
        }
    }
}
