/*
 * Exposes a read-only list of icon enumerators and accepts a MultiEngineReelEngineComponent
 * through WithReelEngineComponent.
 */
using System.Collections.Generic;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;

namespace BRITEVEX.Machines.Slots.Components.FakeReels
{
    public interface IMultiEngineIconEnumerator
    {
        IReadOnlyList<IIconEnumerator> IconEnumerators { get; }
        void WithReelEngineComponent(MultiEngineReelEngineComponent reelEngineComponent);
    }
}
