/*
 * Turns each child of the replacement token into a multiplier at a decoded icon position, then
 * appends them all to a spin response as one MULTIPLIER_REPLACEMENT feature trigger.
 */
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;
using System.Collections.Generic;
using System.Linq;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.LucyCruise
{
    public class LucyCruiseIconReplacementConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken iconsReplacementToken, IGameResponse nreGameResponse)
        {
            List<NreMultiplier> multipliers = new List<NreMultiplier>();
            foreach (var position in iconsReplacementToken)
            {
                // The last path segment is the child's own key; it is decoded into the icon index
                // and also used to look the value up again on the parent token.
                var path = position.Path.Split('.').Last();
                var multiplier = new NreMultiplier
                {
                    position = MaasResponseDecoder.DecodeIconIndex(path),
                    value = iconsReplacementToken.SelectToken(path).ToObject<int>()
                };
                multipliers.Add(multiplier);
            }

            // The trigger is added even when the token has no children, in which case its
            // multiplier list is empty.
            var featuresTrigger = CreateNreFeaturesTrigger(0, "MULTIPLIER_REPLACEMENT",
                FeaturesType.MULTIPLIER_REPLACEMENT, multipliers, 0, "VIEW_REELS");

            // Only spin responses are accepted here; a start game response fails this cast.
            var nreSpinResponse = (NreSpinResponse)nreGameResponse;
            nreSpinResponse.spinResult.features =
                nreSpinResponse.spinResult.features.Concat(new[] { featuresTrigger }).ToArray();
        }
    }
}
