/*
 * Restores Mariachi feature states into a start game response's last spin result, based on the
 * route name, which is the token itself read as a string. A "bonusGame" route adds a progressive
 * feature state and a respin state of one out of one. A "reSpin" route adds only a respin state of
 * three out of three. Both names are matched exactly, so any other route adds nothing, and each
 * branch casts the response to a start game response.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.Mariachi
{
    public class MaasMariachiRestoreRouteConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
            var routeName = maasResponse.ToObject<string>();
         
            if (routeName == "bonusGame")
            {
                // Feature id 1 is the id that the RESET_PROGRESS trigger in
                // MaasMariachiRouteConverter targets. Unlike the state that converter writes for
                // the same route, IS_ACTIVE is already true here next to NEXT_ACTIVE; progress is
                // 0 out of a size of 170.
                var progressiveFeatureState = new NreFeatureState
                {
                    FeatureId = 1,
                    FeatureType = "PROGRESSIVE_FEATURE",
                    Values = new []
                    {
                        new NreNameValueItem
                        {
                            name = "IS_ACTIVE",
                            value = true,
                        },
                        new NreNameValueItem
                        {
                            name = "NEXT_ACTIVE",
                            value = true,
                        },
                        new NreNameValueItem
                        {
                            name = "PROGRESS",
                            value = 0,
                        },
                        new NreNameValueItem
                        {
                            name = "PROGRESS_SIZE",
                            value = 170,
                        }
                    },
                };
                
                // Respin state with feature id 0, the id that RESPIN triggers target; CURRENT and
                // TOTAL are both 1, and COINS is 0.0 as a double.
                var respinFeatureTrigger = new NreFeatureState
                {
                    FeatureId = 0,
                    FeatureType = "RESPIN",
                    Values = new []
                    {
                        new NreNameValueItem
                        {
                            name = "CURRENT",
                            value = 1,
                        },
                        new NreNameValueItem
                        {
                            name = "TOTAL",
                            value = 1,
                        },
                        new NreNameValueItem
                        {
                            name = "COINS",
                            value = 0.0,
                        },
                    },
                };
                var startGameResponse = (NreStartGameResponse)nreGameResponse;

                // Both states go after the existing ones in one new array, with the progressive
                // state first.
                startGameResponse.lastSpinResult.featureStates = startGameResponse.lastSpinResult.featureStates.Concat(new[]
                    {
                        progressiveFeatureState,
                        respinFeatureTrigger
                    })
                    .ToArray();
            }

            if (routeName == "reSpin")
            {
                // On a restored respin route CURRENT and TOTAL are both 3 instead of 1.
                var respinFeatureTrigger = new NreFeatureState
                {
                    FeatureId = 0,
                    FeatureType = "RESPIN",
                    Values = new[]
                    {
                        new NreNameValueItem
                        {
                            name = "CURRENT",
                            value = 3,
                        },
                        new NreNameValueItem
                        {
                            name = "TOTAL",
                            value = 3,
                        },
                        new NreNameValueItem
                        {
                            name = "COINS",
                            value = 0.0,
                        },
                    },
                };
                
                var startGameResponse = (NreStartGameResponse)nreGameResponse;
                
                // Only the respin state is appended; this route restores no progressive state.
                startGameResponse.lastSpinResult.featureStates = startGameResponse.lastSpinResult.featureStates.Concat(new[]
                    {
                        respinFeatureTrigger
                    })
                    .ToArray();
            }
        }
    }
}
