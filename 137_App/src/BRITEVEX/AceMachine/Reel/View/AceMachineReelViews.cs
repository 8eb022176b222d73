// The program's own ace machine code (125/AceMachine), written from its callers and its contracts in 125/AceMachine (after the trophy machine's, in 125/TrophyMachine).
using System;

namespace BRITEVEX.AceMachine.Reel.View
{
    /// <summary>
    /// Holds the reel views so they are disposed as a group.
    /// </summary>
    public class AceMachineReelViews : IAceMachineReelViews, IDisposable
    {
        public AceMachineReelView[] ReelViews { get; set; }

        public void Dispose()
        {
            if (ReelViews != null)
            {
                foreach (var machineReelView in ReelViews)
                {
                    machineReelView.Dispose();
                }
            }

            // Cleared so that a second Dispose does nothing.
            ReelViews = null;
        }
    }
}
