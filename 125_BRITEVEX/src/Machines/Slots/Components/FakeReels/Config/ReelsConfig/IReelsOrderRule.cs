/*
 * Applies an ordering rule to nested int reel lists and returns the resulting lists.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig
{
    public interface IReelsOrderRule
    {
        List<List<int>> Apply(List<List<int>> source);
    }
}
