/*
 * Appends a WON_LOCKED_SPINS feature trigger carrying the free spin title read from "name" to the
 * result of a spin or start game response.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.LucyCruise
{
    public class LucyCruiseFreeSpinsTitleByModeIdConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult nreSpinResult;
            if(nreGameResponse is NreSpinResponse)
            {
                nreSpinResult = ((NreSpinResponse) nreGameResponse).spinResult;
            }
            else
            {
                nreSpinResult = ((NreStartGameResponse) nreGameResponse).lastSpinResult;
            }

            var fsTitle = maasResponse.SelectToken("name").ToObject<string>();
            // An empty name leaves the features untouched, so no trigger with a blank title is
            // sent.
            if (fsTitle == string.Empty)
            {
                return;
            }

            var nreFeaturesTrigger =
                CreateNreFeaturesTrigger(0, "SPIN", FeaturesType.WON_LOCKED_SPINS, new object[] { fsTitle }, 0, "DATA_RECEIVED");
            // Concat builds a new array with the trigger at the end, so triggers added by earlier
            // converters are kept.
            nreSpinResult.features =
                nreSpinResult.features.Concat(new[] {nreFeaturesTrigger}).ToArray();
        }
    }
}
