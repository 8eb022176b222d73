// Stand-in written from the program's callers: BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels.FortuneReelReelsConfigProvider is used here but not held by this program.

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels
{
    public partial class FortuneReelReelsConfigProvider
    {
        public virtual int[] GetFreeSpinSpinModesFromConfig() => default;
        public virtual int[] GetRegularSpinSpinModesFromConfig() => default;
        public virtual int[] GetSpinModesFromConfig(global::BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig.ReelsModeType reelsModeType) => default;
    }
}
