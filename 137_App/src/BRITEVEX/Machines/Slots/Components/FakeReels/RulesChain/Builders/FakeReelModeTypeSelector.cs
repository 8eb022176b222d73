// The fake reels' reel mode selector (BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders.FakeReelModeTypeSelector),
// written from its callers (the machines' fake-reels configs): the two modifiers that pick the key of the reel strips a
// spin response's fake reels come from (its free spin mode id, a booster key, or none: -1). The config stores it only;
// nothing in the tree reads it back.
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;

namespace BRITEVEX.Machines.Slots.Components.FakeReels.RulesChain.Builders
{
    public partial class FakeReelModeTypeSelector
    {
        /// <summary>The response's free spin mode id.</summary>
        public static readonly Func<SpinResponseEx, ConfigDataSource, int> ByFreeSpinModeId =
            (response, configDataSource) => response?.FreeSpinModeId ?? -1;

        /// <summary>No key.</summary>
        public static readonly Func<SpinResponseEx, ConfigDataSource, int> EmptyModifier = (response, configDataSource) => -1;

        public FakeReelModeTypeSelector(Func<SpinResponseEx, ConfigDataSource, int> firstModifier,
            Func<SpinResponseEx, ConfigDataSource, int> secondModifier)
        {
            FirstModifier = firstModifier;
            SecondModifier = secondModifier;
        }

        public Func<SpinResponseEx, ConfigDataSource, int> FirstModifier { get; }

        public Func<SpinResponseEx, ConfigDataSource, int> SecondModifier { get; }
    }
}
