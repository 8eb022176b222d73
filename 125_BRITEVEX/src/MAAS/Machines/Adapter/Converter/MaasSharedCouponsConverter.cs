/*
 * Turns a string-to-string object into share tokens on a spin response. Each key is mapped to a
 * sharing event name, and each value is kept as the evidence token.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.GameNRE.Model.Converters;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasSharedCouponsConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var response = (NreSpinResponse)nreGameResponse;

            var sharedTokens = maasResponse
                .ToObject<System.Collections.Generic.Dictionary<string, string>>()
                .Select(cd => new NreShareToken()
                {
                    eventName = NreSpinResultShareEventNames.GetSharingEvent(cd.Key),
                    evidenceToken = cd.Value
                })
                .ToArray();

            // The new array replaces any earlier sharedTokens instead of adding to them.
            response.sharedTokens = sharedTokens;
        }
    }
}
