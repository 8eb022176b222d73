/*
 * Takes detector configs with a default config, then reports which asset names were triggered.
 */
using BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.Configuration;

namespace BRITEVEX.Machines.Slots.Games.Common.PrecogAnimations.DetectorManager
{
    public interface IPrecogDetectorManager
    {
        void InitializeManager(PrecogConfig[] configs, PrecogConfig defaultConfig);

        string[] GetTriggeredAssetNames();
    }
}
