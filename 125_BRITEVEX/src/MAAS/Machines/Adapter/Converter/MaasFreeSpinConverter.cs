/*
 * Appends a FREE_SPIN_COUNT trigger for a non-zero free-spin count read from the token. It targets
 * the spin result of a spin response, or otherwise the last spin result of a start-game response.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using JsonParser.Contract;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasFreeSpinConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse gameResponse)
        {
            NreSpinResult spinResult;
            if (gameResponse is NreSpinResponse)
                spinResult = (gameResponse as NreSpinResponse).spinResult;
            else
                spinResult = (gameResponse as NreStartGameResponse).lastSpinResult;

            // A count of zero adds nothing and leaves surpriseType untouched.
            var freeSpinCount = maasResponse.ToObject<int>();
            if (freeSpinCount != 0)
            {
                // Matching the existing total picks COMBINATION and anything else picks INVOKER:
                // with totalFreeSpins 10, a count of 10 gives COMBINATION and a count of 5 gives
                // INVOKER.
                var type = spinResult.totalFreeSpins == freeSpinCount ? "COMBINATION" : "INVOKER";
                const string targetType = "USER";
                const FeaturesType winType = FeaturesType.FREE_SPIN_COUNT;
                var values = new[] {freeSpinCount.ToString()};

                var user = CreateNreFeaturesTrigger(0, type, winType, values.ToList(), 0, targetType);

                spinResult.features = spinResult.features.Concat(new[] { user }).ToArray();
                spinResult.surpriseType = 3;
            }
        }
    }
}
