/*
 * Declares a cache of free-spins mode data: SetData stores the modes, the mode ids with
 * multipliers and multiplier strings keyed by a long option id, CacheInitialized reports
 * readiness, and UpdateModeData sets one page's new-label flag.
 */
using System.Collections.Generic;
using BRITEVEX.ChooseYourOwnFeature.Configurations;

namespace BRITEVEX.ChooseYourOwnFeature.API
{
    public interface IChooseYourOwnFeatureDataCache
    {
        bool CacheInitialized { get; }
        ChooseYourOwnFeatureFreeSpinsItemDto[] AvailableFsModes { get; }
        int[] ModesWithMultipliers { get; }
        Dictionary<long, string> OptionsMultiplier { get; }
        void SetData(ChooseYourOwnFeatureFreeSpinsItemDto[] availableFsModes, int[] modesWithMultipliers, Dictionary<long, string> optionsMultiplier);
        void UpdateModeData(int pageId, bool isNewLabel);
    }
}
