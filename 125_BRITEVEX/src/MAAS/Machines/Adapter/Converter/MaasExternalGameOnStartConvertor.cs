/*
 * Records a started external game as a REMOTE_BONUS_GAME feature state holding EXTERNAL_GAME_UID
 * and EXTERNAL_GAME_TYPE, then flags the spin result as a bonus. Unlike the on-spin variant, it
 * appends to featureStates rather than features and passes no related features. For a start-game
 * response it clears bonusGameCompleted and works on the last spin result.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasExternalGameOnStartConvertor : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var value = new[]
            {
                new NreNameValueItem()
                {
                    name = "EXTERNAL_GAME_UID",
                    value = maasResponse.SelectToken("gameUID").ToObject<string>()
                },
                new NreNameValueItem()
                {
                    name = "EXTERNAL_GAME_TYPE",
                    value = maasResponse.SelectToken("gameType").ToObject<string>()
                }
            };

            // Feature id 1 is fixed; the base helper stores this id and the type as FeatureId and
            // FeatureType.
            var trigger = CreateNreFeaturesState(1,
                "REMOTE_BONUS_GAME",
                null,
                value
            );
            NreSpinResult spinResult;

            if (nreGameResponse is NreSpinResponse)
                spinResult = (nreGameResponse as NreSpinResponse).spinResult;
            else
            {
                var resp = nreGameResponse as NreStartGameResponse;
                resp.bonusGameCompleted = false;
                spinResult = resp.lastSpinResult;
            }

            spinResult.featureStates = spinResult.featureStates.Concat(new [] { trigger }).ToArray();

            spinResult.bonus = true;
        }
    }
}
