/*
 * Builds one ICON_REPLACEMENT special-symbol trigger from a MAAS object of extra free-spin
 * amounts. Each child becomes an entry whose position is decoded from its key and whose integer
 * value is read back by that key. The trigger is then appended to the spin result's features.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.SuperBucks
{
    public class SuperBucksFreeSpinModeConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var nreExtraFreeSpinAmounts = new List<NreExtraFreeSpinAmount>();

            foreach (IJsonToken extraFreeSpinAmount in maasResponse)
            {
                // The last path segment is the child's own key, which is used both for the decoded
                // position and for looking its value up again on the parent.
                var lastFragmentIndex = extraFreeSpinAmount.Path.Split('.').Last();

                var nreExtraFreeSpinAmount = new NreExtraFreeSpinAmount()
                {
                    position = MaasResponseDecoder.DecodeIconIndex(lastFragmentIndex),
                    value = maasResponse.SelectToken(lastFragmentIndex).ToObject<int>()
                };

                nreExtraFreeSpinAmounts.Add(nreExtraFreeSpinAmount);
            }

            // The trigger is appended even when the object has no children, and it then carries an
            // empty list.
            var nreFeaturesTrigger = CreateNreFeaturesTrigger(0, "ICON_REPLACEMENT", FeaturesType.SpecialSymbol,
                nreExtraFreeSpinAmounts, 0, "COMBINATION");

            var nreSpinResponse = (NreSpinResponse)nreGameResponse;

            nreSpinResponse.spinResult.features = nreSpinResponse.spinResult.features.Concat(new[] { nreFeaturesTrigger })
                .ToArray();
        }
    }
}
