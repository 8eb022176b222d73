/*
 * Settable per-engine arrays of sub-view reels, win lines and active-engine flags, the last named
 * as coming from a response.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.ReelNetAPI;

namespace BRITEVEX.Machines.Slots.Components.MultiEngine
{
    public interface IMultiEngineResponseHolder
    {
        List<List<int>>[] SubViewReels { get; set; }

        List<Line>[] SubWinLines { get; set; }

        bool[] ActiveEnginesFromResponse { get; set; }
    }
}
