/*
 * Turns a progression object into a PROGRESSIVE_FEATURE state and related triggers on the spin
 * result, or on the last spin result of a start-game response. Convert runs the state step first
 * and the checkpoint step second, so a delta trigger, when present, comes before the checkpoint
 * triggers in features. Each step appends to the existing arrays rather than replacing them.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasProgressionConverter : MaasResponseConverterBase
    {
        public override void Convert(IJsonToken progressionResponse, IGameResponse nreGameResponse)
        {
            NreSpinResult nreSpinResult;
            if (nreGameResponse is NreSpinResponse)
                nreSpinResult = (nreGameResponse as NreSpinResponse).spinResult;
            else
                nreSpinResult = (nreGameResponse as NreStartGameResponse).lastSpinResult;
            
            // Both steps work on the same NreSpinResult instance, so their additions land in one
            // result.
            CreateProgressiveFeatureState(progressionResponse, nreSpinResult);
            CreateProgressiveConfig(progressionResponse, nreSpinResult);
        }

        /// <summary>
        /// Creates a Progressive Feature Config instance.
        /// </summary>
        private void CreateProgressiveConfig(IJsonToken progressionResponse, NreSpinResult nreSpinResult)
        {
            // Without a checkPoints token nothing is appended. With one, each element becomes its
            // own BUILD_PROGRESSIVE_FEATURE trigger, so three checkpoints give three triggers.
            if (progressionResponse.SelectToken("checkPoints") != null)
            {
                var features = new List<NreFeaturesTrigger>();

                foreach (var checkPoint in progressionResponse.SelectToken("checkPoints"))
                {
                    features.Add(new NreFeaturesTrigger()
                    {
                        TriggerId = 0,
                        TriggerType = "PROGRESSIVE_FEATURE",
                        TargetType = "USER",
                        WinType = FeaturesType.BUILD_PROGRESSIVE_FEATURE,
                        Values = new[]
                        {
                            new NreCheckpointInfo()
                            {
                                // Each checkpoint element must convert to an int, which is stored
                                // as the checkpoint's coordinate.
                                coordinate = checkPoint.ToObject<int>()
                            }
                        },
                    });
                }
            
                nreSpinResult.features = nreSpinResult.features.Concat(features).ToArray();
            }
        }
        
        /// <summary>
        /// Creates a Progressive Feature State instance.
        /// </summary>
        private void CreateProgressiveFeatureState(IJsonToken progressionResponse, NreSpinResult nreSpinResult)
        {
            // PROGRESS stays 0 when both the total and current tokens are missing.
            var currentValue = 0;
            if (progressionResponse.SelectToken("total") != null)
            {
                currentValue = progressionResponse.SelectToken("total").ToObject<int>();
            }
            
            // current is read after total and so overrides it: total 40 with current 15 gives a
            // progress of 15, while total 40 alone gives 40.
            if (progressionResponse.SelectToken("current") != null)
            {
                currentValue = progressionResponse.SelectToken("current").ToObject<int>();
            }
            var featureStates = new NreFeatureState[]
            {
                new NreFeatureState()
                {
                    FeatureId = 0,
                    FeatureType = "PROGRESSIVE_FEATURE",
                    Values = new[]
                    {
                        new NreNameValueItem()
                        {
                            // IS_ACTIVE is always true, NEXT_ACTIVE is true only while the result
                            // still has free spins, and PROGRESS_SIZE is the fixed value 1000.
                            name = "IS_ACTIVE",
                            value = true
                        },
                        new NreNameValueItem()
                        {
                            name = "NEXT_ACTIVE",
                            value = nreSpinResult.freeSpins > 0 ? true : false
                        },
                        new NreNameValueItem()
                        {
                            name = "PROGRESS",
                            value = currentValue
                        },
                        new NreNameValueItem()
                        {
                            name = "PROGRESS_SIZE",
                            value = 1000
                        }
                    },
                }
            };
            // The state is appended even when the token has no progression fields at all.
            nreSpinResult.featureStates = nreSpinResult.featureStates.Concat(featureStates).ToArray();

            // A delta adds one TOTAL_REEL_SPINS trigger aimed at the progressive feature, whose
            // single value is the delta as an int; without a delta no trigger is added.
            if (progressionResponse.SelectToken("delta") != null)
            {
                var features = new NreFeaturesTrigger[]
                {
                    new NreFeaturesTrigger()
                    {
                        TargetId = 0,
                        TargetType = "PROGRESSIVE_FEATURE",
                        WinType = FeaturesType.TOTAL_REEL_SPINS,
                        Values = new[]
                        {
                            (object) progressionResponse.SelectToken("delta").ToObject<int>()
                            
                        },
                    }
                };
                nreSpinResult.features = nreSpinResult.features.Concat(features).ToArray();
            }
        }
    }
}
