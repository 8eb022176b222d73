/*
 * Holds a settable array of concrete reel views and can be disposed.
 */
using System;

namespace BRITEVEX.AceMachine.Reel.View
{
    public interface IAceMachineReelViews : IDisposable
    {
        AceMachineReelView[] ReelViews { get; set; }
    }
}
