/*
 * Extends the render-target wild activator by hiding the stopped reel icon underneath while the
 * wild animation plays and showing it again when the animation stops. The cycle animation is left
 * untouched.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Libraries.Anticipators.Components;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
    /*
     * Describes wild animation for main reels.
     * Switches visibility of icons if wild is already on reel (e.g. on freespins stage).
     */
    internal class HidingRenderTargetWildActivator : RenderTargetWildActivator
    {
        public HidingRenderTargetWildActivator(ControlNode renderer, ControlNode[] reels)
            : base(renderer, reels)
        {
        }

        public override void Start(global::ReelsEngine.IReelActivatorParameters parameters)
        {
            // The base animation starts first, and only then is the icon beneath it hidden.
            base.Start(parameters);
            SetVisible(parameters, false);
        }

        public override void Stop(global::ReelsEngine.IReelActivatorParameters parameters)
        {
            base.Stop(parameters);
            // The icon is shown again after the base animation has been stopped.
            SetVisible(parameters, true);
        }

        private void SetVisible(global::ReelsEngine.IReelActivatorParameters parameters, bool visible)
        {
            // The cycle animation number never changes icon visibility.
            if (parameters.AnimationNumber == CycleId)
            {
                return;
            }

            int reelNumber = parameters.ReelNumber;
            int index = parameters.AnimationNumber;
            // The animation number is reused as the icon index on the reel. If no stopped entity
            // is found there, visibility is left as it is.
            var stop = Engine.GetStopedEntity(reelNumber, index);
            if (stop != null)
            {
                Engine.SetVisible(stop, visible);
            }
        }
    }
}
