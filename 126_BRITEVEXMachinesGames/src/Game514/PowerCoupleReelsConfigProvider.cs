/*
 * Chooses spin modes by reel mode. Free games mode reads the free-spin modes from config, and
 * every other mode value falls through to the regular-spin modes.
 */
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.ReelsConfig;
using BRITEVEX.Machines.Slots.Components.FakeReels.Config.RulesConfig;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.FakeReels;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents;

namespace BRITEVEX.Machines.Games.Game514
{
    public class PowerCoupleReelsConfigProvider : FortuneReelReelsConfigProvider
    {
        public override int[] GetSpinModesFromConfig(ReelsModeType reelsModeType)
        {
            if(reelsModeType == ReelsModeType.FreeGamesMode)
            {
                return GetFreeSpinSpinModesFromConfig();
            }
            else
            {
                return GetRegularSpinSpinModesFromConfig();
            }
        }
    }
}
