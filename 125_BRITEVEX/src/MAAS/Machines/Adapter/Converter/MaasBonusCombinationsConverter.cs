/*
 * Turns a bonus-combinations object into feature triggers appended to a spin response. Convert
 * first builds one fixed RESPIN trigger holding zeroed COINS, TOTAL and CURRENT items. It then
 * walks each child of the response, and ConvertBonusCombinationLine turns every entry inside that
 * child into an ICON trigger aimed at a PROGRESSIVE_FEATURE target. The RESPIN trigger always
 * comes before the icon triggers, and all of them go after the features the spin result already
 * had.
 */
using System.Collections.Generic;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using System.Linq;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasBonusCombinationsConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var defaultNreNameValueItem = new NreNameValueItem { name = "COINS", value = 0.0d };
            // TOTAL is boxed as an int while COINS and CURRENT hold doubles, so readers of Values
            // see two different numeric types.
            var defaultNreNameValueTotal = new NreNameValueItem { name = "TOTAL", value = 0 };
            var defaultNreNameValueCurrent = new NreNameValueItem { name = "CURRENT", value = 0.0d };

            const FeaturesType winType = FeaturesType.GENERIC_VALUE;
            var values = new object[]
            {
                defaultNreNameValueItem, 
                defaultNreNameValueTotal, 
                defaultNreNameValueCurrent
            };

            var valuesNreTrigger = CreateNreFeaturesTrigger(0, "RESPIN", winType, values, 0, "RESPIN");
            var bonusCombinations = new List<NreFeaturesTrigger> { valuesNreTrigger };

            foreach (var bonusCombinationsToken in maasResponse)
            {
                // The child is looked up again on the parent by the last segment of its path, so a
                // path ending in a key selects that same key.
                var bonusTokenName = bonusCombinationsToken.Path.Split('.').Last();
                bonusCombinations.AddRange(ConvertBonusCombinationLine(maasResponse.SelectToken(bonusTokenName)));
            }

            // The cast requires a spin response; any other response type throws here.
            var spinResponse = (NreSpinResponse)nreGameResponse;
            spinResponse.spinResult.features = spinResponse.spinResult.features.Concat(bonusCombinations).ToArray();
        }

        private List<NreFeaturesTrigger> ConvertBonusCombinationLine(IJsonToken bonusCombinationLine)
        {
            const string type = "ICON";
            var targetType = "PROGRESSIVE_FEATURE";
            var winType = FeaturesType.TOTAL_REEL_SPINS;
            const int targetId = 1;

            var triggers = new List<NreFeaturesTrigger>();
            
            foreach (var iconToken in bonusCombinationLine)
            {
                // Each key is decoded into an icon index, and its value must convert to an int,
                // which becomes the trigger's single value.
                var stringValue = iconToken.Path.Split('.').Last();
                var index = MaasResponseDecoder.DecodeIconIndex(stringValue);
                var value = iconToken.ToObject<int>();
                triggers.Add(CreateNreFeaturesTrigger(index, type, winType, new object[] {value}, targetId, targetType));
            }

            return triggers;
        }
    }
}
