/*
 * Configuration for the selected tile: prices keyed by multiplier option, then by spins amount,
 * plus each option's spins range.
 */
using System.Collections.Generic;

namespace BRITEVEX.ChooseYourOwnFeature.Model
{
    public class ChooseYourOwnFeatureParamsModel
    {
        public int Id { get; set; }
        public Dictionary<string, SortedDictionary<long, ChooseYourOwnFeaturePaymentDetails>> MultipliersAndPricesPerFS;
        public List<ChooseYourOwnFeatureMultiplierOptionData> MultiplierSpinsData;
    }
}
