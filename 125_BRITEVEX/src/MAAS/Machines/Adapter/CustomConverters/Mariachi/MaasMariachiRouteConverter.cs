/*
 * Adds Mariachi feature triggers and states to a spin result, based on the route name, which is
 * the token itself read as a string. An exact "bonusGame" route on a spin response first appends
 * two triggers: an ICON_COLLECTING trigger aimed at the respin feature and a RESET_PROGRESS
 * trigger aimed at the progressive feature. It then appends the matching feature states. Any route
 * name containing "reSpin" appends a respin state of three out of three, on either a spin or a
 * start game response. The two checks are independent, but "bonusGame" does not contain "reSpin",
 * so a route runs at most one branch.
 */
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.MAAS.Machines.Adapter.Converter;

namespace BRITEVEX.MAAS.Machines.Adapter.CustomConverters.Mariachi
{
    public class MaasMariachiRouteConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken maasResponse, IGameResponse nreGameResponse)
        {
             
            var routeName = maasResponse.ToObject<string>();
            
            if (routeName == "bonusGame")
            {
                // TargetId 0 with TargetType RESPIN points at the respin feature state with
                // FeatureId 0 that is added below; the single value 1 is passed on as given.
                var progressiveTrigger = new NreFeaturesTrigger
                {
                    TriggerId = 0,
                    TriggerType = "COMBINATION",
                    WinType = FeaturesType.ICON_COLLECTING,
                    Values = new object[]
                    {
                        1
                    },
                    TargetId = 0,
                    TargetType = "RESPIN"
                };
                
                // Targets feature id 1, the PROGRESSIVE_FEATURE state built below, and resets its
                // progress from 25 to 0.
                var resetProgressTrigger = new NreFeaturesTrigger
                {
                    TriggerId = 1,
                    TriggerType = "RESET_PROGRESS",
                    WinType = FeaturesType.RESET_PROGRESS,
                    Values = new[]
                    {
                        new NreProgressReset { progressResetFrom = 25, progressResetTo = 0 }
                    },
                    TargetId = 1,
                    TargetType = "PROGRESSIVE_FEATURE"
                };

                // The bonus branch accepts only spin responses; a start game response fails this
                // cast.
                var spinResponse = (NreSpinResponse) nreGameResponse;
                spinResponse.spinResult.features = spinResponse.spinResult.features.Concat(new[]
                    {
                        progressiveTrigger,
                        resetProgressTrigger
                    })
                    .ToArray();
                
                // Unlike the restored state in MaasMariachiRestoreRouteConverter, IS_ACTIVE is
                // false here while NEXT_ACTIVE is true; progress is 0 out of 170.
                var progressiveFeatureState = new NreFeatureState
                {
                    FeatureId = 1,
                    FeatureType = "PROGRESSIVE_FEATURE",
                    Values = new []
                    {
                        new NreNameValueItem
                        {
                            name = "IS_ACTIVE",
                            value = false,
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

                // States are appended in the same order as on restore: the progressive state
                // first, then the respin state of one out of one.
                spinResponse.spinResult.featureStates =
                    spinResponse.spinResult.featureStates.Concat(new[]
                    {
                        progressiveFeatureState,
                        respinFeatureTrigger
                    })
                        .ToArray();
            }

            // Contains is a substring test, so any route name with "reSpin" inside it matches,
            // unlike the exact comparison above; a null route name throws here.
            if (routeName.Contains("reSpin"))
            {
                // This branch serves both response types, taking the current spin result of a spin
                // response or the last spin result of a start game response.
                var spinResult = nreGameResponse is NreSpinResponse
                    ? ((NreSpinResponse) nreGameResponse).spinResult
                    : ((NreStartGameResponse) nreGameResponse).lastSpinResult;

                var respinFeatureTrigger = new NreFeatureState
                {
                    FeatureId = 0,
                    FeatureType = "RESPIN",
                    Values = new []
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
                    
                spinResult.featureStates = spinResult.featureStates.Concat(new[]
                        {
                            respinFeatureTrigger
                        })
                        .ToArray();
            }
        }
    }
}
