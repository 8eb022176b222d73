/*
 * Builds one MYSTERY_ICON trigger from an object keyed by icon position and appends it to a spin
 * response's features. Each entry's fromIcon and toIcon are collected, together with the decoded
 * position, into NreUpgradeWinInfo items. An empty object still adds a trigger, with an empty
 * list.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasMysteryIconConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken mysteryIconsToken, IGameResponse nreGameResponse)
        {
            var replacementIcons = new List<NreUpgradeWinInfo>();

            foreach (var replacementToken in mysteryIconsToken)
            {
                var indexName = replacementToken.Path.Split('.').Last();
                var iconInfo = new NreUpgradeWinInfo()
                {
                    position = MaasResponseDecoder.DecodeIconIndex(indexName),
                    fromIcon = mysteryIconsToken.SelectToken($"{indexName}.fromIcon").ToObject<int>(),
                    toIcon = mysteryIconsToken.SelectToken($"{indexName}.toIcon").ToObject<int>()
                };
                
                replacementIcons.Add(iconInfo);
            }

            var targetType = "MYSTERY_ICON";
            var winType = FeaturesType.FRIEND_WINS;
            
            var mysteryIconFeature = CreateNreFeaturesTrigger(0, targetType, winType, replacementIcons, 0, "VIEW_REELS");

            var spinResponse = (NreSpinResponse)nreGameResponse;
            spinResponse.spinResult.features = spinResponse.spinResult.features.Concat(new[] { mysteryIconFeature }).ToArray();
        }
    }
}
