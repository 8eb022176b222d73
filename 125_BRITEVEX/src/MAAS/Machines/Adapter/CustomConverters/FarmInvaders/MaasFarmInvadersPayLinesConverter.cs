/*
 * Reads the active payline count from the token's paylines field and appends it as a single
 * SET_ENABLED_PAY_LINES trigger. It uses the spin result of a spin response, or otherwise the last
 * spin result of a start-game response.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.FarmInvaders
{
    public class MaasFarmInvadersPayLinesConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult spinResult;
            if (nreGameResponse is NreSpinResponse)
                spinResult = (nreGameResponse as NreSpinResponse).spinResult;
            else
                spinResult = (nreGameResponse as NreStartGameResponse).lastSpinResult;

            var activePaylines = maasResponse.SelectToken("paylines").ToObject<int>();
            // The trigger type is USER and the target type DATA_RECEIVED, with both ids set to 0.
            var feature = CreateNreFeaturesTrigger(0, "USER", FeaturesType.SET_ENABLED_PAY_LINES, new object[] {activePaylines}, 0, "DATA_RECEIVED");
            spinResult.features = spinResult.features.Concat(new [] {feature}).ToArray();
        }
    }
}
