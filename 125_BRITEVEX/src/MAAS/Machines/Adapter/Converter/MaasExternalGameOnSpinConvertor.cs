/*
 * Adds a START_REMOTE_BONUS_GAME checkpoint trigger carrying the external game's type and UID to
 * the spin result, then marks the result as a bonus. A spin response is updated directly. Any
 * other response is treated as a start-game response: its bonusGameCompleted flag is cleared and
 * its last spin result is updated instead.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasExternalGameOnSpinConvertor : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var winType = FeaturesType.START_REMOTE_BONUS_GAME;
            var values = new[]
            {
                new NreExternalGameInfo
                {
                    gameType = maasResponse.SelectToken("gameType").ToObject<string>(),
                    gameUid = maasResponse.SelectToken("gameUID").ToObject<string>(),
                }
            };
            var triggerId = 1;
            var type = "CHECKPOINT";

            var externalGameFeatureTrigger = CreateNreFeaturesTrigger(triggerId, type, winType, values, 0, "USER");
            NreSpinResult spinResult;

            if (nreGameResponse is NreSpinResponse)
                spinResult = (nreGameResponse as NreSpinResponse).spinResult;
            else {
                var resp = nreGameResponse as NreStartGameResponse;
                resp.bonusGameCompleted = false;
                spinResult = resp.lastSpinResult;
            }

            // Concat builds a new array, so the trigger is added after the existing features
            // rather than replacing them.
            spinResult.features = spinResult.features.Concat(new [] { externalGameFeatureTrigger }).ToArray();
            
            spinResult.bonus = true;
        }
    }
}
