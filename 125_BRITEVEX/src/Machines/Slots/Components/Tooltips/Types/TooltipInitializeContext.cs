/*
 * Bundles the animation player and canvas node passed to the tooltip manager's Initialize, which
 * hands the same instance to every tooltip and to the touch solver.
 */
using Monosyne.Scene.V3;
using BRITEVEX.AnimationPlayer.Contracts;

namespace BRITEVEX.Machines.Slots.Components.Tooltips.Types
{
    public class TooltipInitializeContext
    {
        public readonly IChannelControllable AnimationPlayer;

        public readonly AbstractNode Canvas;

        public TooltipInitializeContext(IChannelControllable animationPlayer, AbstractNode canvas)
        {
            AnimationPlayer = animationPlayer;
            Canvas = canvas;
        }
    }
}
