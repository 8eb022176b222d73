/*
 * Reads a list of icon replacements, each with a position and from/to icons, into
 * NreUpgradeWinInfo entries. It appends them as one FRIEND_WINS trigger of type
 * DYNAMIC_ICON_REPLACEMENT for the VIEW_REELS target. The response must be a spin response, or the
 * cast throws.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasIconReplacementConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken iconsReplacementToken, IGameResponse nreGameResponse)
        {
            var replacementIcons = new List<NreUpgradeWinInfo>();

            foreach (var replacementToken in iconsReplacementToken)
            {
                // Here the position comes from each entry's own position field, turned into text
                // and decoded to an index; the mystery-icon converter takes it from the property
                // name instead.
                var positionPath = ((object)replacementToken.SelectToken("position")).ToString();
                var iconInfo = new NreUpgradeWinInfo()
                {
                    position = MaasResponseDecoder.DecodeIconIndex(positionPath),
                    fromIcon = replacementToken.SelectToken("fromIcon").ToObject<int>(),
                    toIcon = replacementToken.SelectToken("toIcon").ToObject<int>()
                };
                
                replacementIcons.Add(iconInfo);
            }

            var targetType = "DYNAMIC_ICON_REPLACEMENT";
            var winType = FeaturesType.FRIEND_WINS;
            
            var mysteryIconFeature = CreateNreFeaturesTrigger(0, targetType, winType, replacementIcons, 0, "VIEW_REELS");

            var spinResponse = (NreSpinResponse)nreGameResponse;
            spinResponse.spinResult.features = spinResponse.spinResult.features.Concat(new[] { mysteryIconFeature }).ToArray();
        }
    }
}
