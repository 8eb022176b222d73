/*
 * Holds the reel views as one set, so pausing, resuming and disposing reach every reel. Dispose
 * skips a null array and then sets it to null, so a second Dispose does nothing.
 */
using System;
using Monosyne.Components;

namespace BRITEVEX.TrophyMachine.Reel.View
{
    public class TrophyMachineReelViews : ITrophyMachineReelViews, IDisposable
    {
        public TrophyMachineReelView[] ReelViews { get; set; }

        public void PauseAnimations()
        {
            foreach (var machineReelView in ReelViews)
            {
                machineReelView.PauseAnimation();
            }
        }

        public void ResumeAnimation()
        {
            foreach (var machineReelView in ReelViews)
            {
                machineReelView.ResumeAnimation();
            }
        }

        public void Dispose()
        {
            if (ReelViews != null)
            {
                foreach (var machineReelView in ReelViews)
                {
                    machineReelView.Dispose();
                }
            }

            ReelViews = null;
        }
    }
}
