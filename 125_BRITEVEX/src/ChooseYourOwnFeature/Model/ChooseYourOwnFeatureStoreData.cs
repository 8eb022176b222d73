/*
 * Read-only wrapper around the list of mode ids that use multipliers and the map from SKU id to
 * multiplier option name; it keeps the references it is given, and the item data builder reads
 * both when grouping prices.
 */
using System.Collections.Generic;

namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeatureStoreData
    {
        private List<int> _modesWithMultipliers;
        private Dictionary<long, string> _multiplierOptionName;

        public List<int> ModesWithMultipliers => _modesWithMultipliers;
        public Dictionary<long, string> MultiplierOptionName => _multiplierOptionName;
        
        public ChooseYourOwnFeatureStoreData(List<int>  modesWithMultipliers, Dictionary<long, string> multiplierOptions)
        {
            _modesWithMultipliers = modesWithMultipliers;
            _multiplierOptionName = multiplierOptions;
        }
    }
}
