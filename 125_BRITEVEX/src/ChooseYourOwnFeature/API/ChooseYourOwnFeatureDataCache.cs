/*
 * Keeps the choose-your-own-feature data in memory. SetData stores the free-spin modes, the
 * modes-with-multipliers array and the multiplier option map, then marks the cache initialized.
 * The getters return those same references. UpdateModeData changes, in place, the new-label flag
 * of the stored mode with a given page id.
 */
using System.Linq;
using System.Collections.Generic;
using BRITEVEX.ChooseYourOwnFeature.Configurations;

namespace BRITEVEX.ChooseYourOwnFeature.API
{
    public class ChooseYourOwnFeatureDataCache : IChooseYourOwnFeatureDataCache
    {
        private ChooseYourOwnFeatureFreeSpinsItemDto[] _availableFsModes;

        private int[] _modesWithMultipliers;
        
        private Dictionary<long, string> _optionsMultiplier;

        /// <summary>
        /// This flag stays false until the first SetData call, and before that call every getter
        /// returns null.
        /// </summary>
        private bool _cacheInitialized;

        public ChooseYourOwnFeatureFreeSpinsItemDto[] AvailableFsModes
        {
            get { return _availableFsModes; }
        }

        public bool CacheInitialized
        {
            get { return _cacheInitialized; }
        }

        public int[] ModesWithMultipliers
        {
            get { return _modesWithMultipliers; }
        }

        public Dictionary<long, string> OptionsMultiplier
        {
            get { return _optionsMultiplier; }
        }

        public void SetData(ChooseYourOwnFeatureFreeSpinsItemDto[] availableFsModes, int[] modesWithMultipliers, Dictionary<long, string> optionsMultiplier)
        {
            _availableFsModes = availableFsModes;
            _modesWithMultipliers = modesWithMultipliers;
            _optionsMultiplier = optionsMultiplier;

            _cacheInitialized = true;
        }

        public void UpdateModeData(int pageId, bool isNewLabel)
        {
            // SetData must have run first, or FirstOrDefault is given null and throws. An unknown
            // page id changes nothing, and with duplicate page ids only the first match is
            // updated.
            ChooseYourOwnFeatureFreeSpinsItemDto freeSpinItem = AvailableFsModes.FirstOrDefault(x => x.pageId == pageId);

            if (freeSpinItem != null)
            {
                if (freeSpinItem.newLabel != isNewLabel) freeSpinItem.newLabel = isNewLabel;
            }
        }
    }
}
