// The fortune-reel machines' fake-reel sources (BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels.FortuneReelReelsConfigProvider),
// written from its callers (machines 457, 514): the reel config provider whose free spins take the spin modes of the
// free spin config's reel strips by free spin mode id, and whose regular spins take the regular mode.
using System.Linq;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;

namespace BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels
{
    public partial class FortuneReelReelsConfigProvider : ReelsConfigProvider
    {
        public FortuneReelReelsConfigProvider() { }

        public FortuneReelReelsConfigProvider(IReelsOrderRule orderRule) : base(orderRule) { }

        public virtual int[] GetFreeSpinSpinModesFromConfig()
        {
            var modes = ConfigDataSource?.GameConfig?.FreeSpinConfig?.ReelsByFreeSpinModeId?.Keys.ToArray();
            return modes != null && modes.Length > 0 ? modes : base.GetSpinModesFromConfig(ReelsModeType.FreeSpin);
        }

        public virtual int[] GetRegularSpinSpinModesFromConfig() => base.GetSpinModesFromConfig(ReelsModeType.Regular);

        public override int[] GetSpinModesFromConfig(ReelsModeType reelsModeType) =>
            reelsModeType.HasFlag(ReelsModeType.FreeSpin) ? GetFreeSpinSpinModesFromConfig() : GetRegularSpinSpinModesFromConfig();
    }
}
