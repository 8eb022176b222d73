/*
 * Turns a MAAS reply's winning combinations into NRE feature triggers appended to a spin response.
 * Convert runs ProcessCombinations over five named sections in a fixed order and passes a running
 * offset, so trigger ids count up across sections. Every valid combination gets its own
 * "COMBINATION" trigger. Non-jackpot combinations are also collected and, when the first four
 * sections made any trigger, wrapped in one "SPIN" WinningCombinations trigger. New triggers go
 * after the features already on the response.
 */
using System.Collections.Generic;
using System.Linq;
using JsonParser.Contract;
using XLog;
using System;
using Newtonsoft.Json.Linq;
using BRITEVEX.GameNRE.Model;

namespace BRITEVEX.MAAS.Machines.Adapter.Converter
{
    public class MaasWinCombinationsConverter : MaasResponseConverterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("MaasWinCombinationsConverter");

        public override void Convert(IJsonToken combinationsToken, IGameResponse nreGameResponse)
        {
            var nreSpinResponse = (NreSpinResponse)nreGameResponse;

            var features = new List<NreFeaturesTrigger>();
            var combinationValues = new List<NreCombinationInfo>();
            // For example, 2 ExternalGameTrigger and 3 FreeSpinTrigger entries get ids 0,1 and
            // 2,3,4, and the offset 5 starts the next section.
            var combinationTriggerIdOffset = 0;

            var combinationFeatureCount = ProcessCombinations(combinationsToken.SelectToken("ExternalGameTrigger"), features, combinationValues, FeaturesType.BonusGameTrigger, combinationTriggerIdOffset);
            combinationTriggerIdOffset += combinationFeatureCount;

            combinationFeatureCount = ProcessCombinations(combinationsToken.SelectToken("FreeSpinTrigger"), features, combinationValues, FeaturesType.FreespinTrigger, combinationTriggerIdOffset);
            combinationTriggerIdOffset += combinationFeatureCount;

            combinationFeatureCount = ProcessCombinations(combinationsToken.SelectToken("ScatterCounter"), features, combinationValues, FeaturesType.ScatterCounter, combinationTriggerIdOffset);
            combinationTriggerIdOffset += combinationFeatureCount;

            // WinLines entries are tagged with the ScatterCounter feature type.
            combinationFeatureCount = ProcessCombinations(combinationsToken.SelectToken("WinLines"), features, combinationValues, FeaturesType.ScatterCounter, combinationTriggerIdOffset);
            combinationTriggerIdOffset += combinationFeatureCount;

            // This count is not added to the offset, so jackpot entries alone never create the
            // SPIN trigger, and each one stays out of the shared combination list.
            ProcessCombinations(combinationsToken.SelectToken("PersonalJackpot"), features, combinationValues, FeaturesType.PersonalJackpotBonusAmount, combinationTriggerIdOffset, true);

            // If there are any combinations then we need to create combinations features.
            if (combinationTriggerIdOffset > 0)
            {                
                // Carries every non-jackpot combination as its values and is added after all
                // COMBINATION triggers.
                var combinationTrigger = CreateNreFeaturesTrigger(0, "SPIN", FeaturesType.WinningCombinations, combinationValues);
                features.Add(combinationTrigger);
            }

            if (features.Count > 0)
            {
                // The existing features array must be non-null, since Concat reads it.
                nreSpinResponse.spinResult.features = nreSpinResponse.spinResult.features.Concat(features.ToArray()).ToArray();
            }
        }

        private int ProcessCombinations(IJsonToken combinationsToken, List<NreFeaturesTrigger> features, List<NreCombinationInfo> combinationValues, FeaturesType featuresType, int combinationTriggerIdOffset, bool asNreFeaturesTriggerValue = false)
        {
            // A missing section yields no triggers and leaves the offset unchanged.
            if (combinationsToken == null)
                return 0;

            var currentCombinationTriggerIdOffset = combinationTriggerIdOffset;
            foreach (var combinationToken in combinationsToken)
            {
                // The last path segment is the figure name, later reused to select the positions
                // from the section; a path ending ".Seven" gives "Seven".
                var figureName = combinationToken.Path.Split('.').Last();
                var figureIndex = MaasResponseDecoder.DecodeFigureIndex(figureName);
                if (figureIndex < 0)
                {
                    // Stops in an attached debugger, then warns; the entry is skipped and uses no
                    // trigger id.
                    System.Diagnostics.Debugger.Break();
                    Log.Warn($"Figure name: {figureName} was decoded to: {figureIndex}. It is incorrect value.");
                    continue;
                }

                var combination = new NreCombinationInfo
                {
                    id = 0,
					lineId = figureIndex,
                    positions = MaasResponseDecoder.ParseIconPositions(combinationsToken.SelectToken(figureName))
                };

                // Plain triggers carry the constant 1; jackpot triggers carry the combination
                // itself instead of adding it to the shared list.
                object[] trggerValues = { 1 };
                if( asNreFeaturesTriggerValue )
                {
                    trggerValues = new object[] { combination };
                }
                else
                {
                    combinationValues.Add(combination);
                }

                var combinationTrigger = CreateNreFeaturesTrigger(currentCombinationTriggerIdOffset++, "COMBINATION", featuresType, trggerValues);
                features.Add(combinationTrigger);

            }
            // Number of triggers created here, excluding skipped entries, which the caller adds to
            // its offset.
            return currentCombinationTriggerIdOffset - combinationTriggerIdOffset;
        }
    }
}
