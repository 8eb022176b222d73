/*
 * Builds the repeat-win model for the current spin from a list of repeat win amounts and a
 * bonus-spin flag. The flag is set when any trigger is a COMBINATION trigger with a GOODS win
 * type. The amounts come from the EXTERNAL_GAME_COMBINATIONWINAMOUNT value of the
 * PROGRESSIVE_FEATURE state when that value exists; otherwise the base RepeatWinDataBuilder
 * supplies them.
 */
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Networking.Model;
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.Features.RepeatWin;

namespace BRITEVEX.Machines.Games.Game498.Slot.RepeatWinFeature
{
    public class HappyRedRepeatWinDataBuilder : RepeatWinDataBuilder
    {
        public HappyRedRepeatWinDataBuilder(int featureId)
            : base(featureId)
        {
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var repeatWins = GetRepeatWins(featureContext.CurrentResponse);
            var isBonusSpin =
                featureContext.CurrentResponse.FeaturesTrigger.Any(
                    x => x.TriggerType == "COMBINATION" && x.WinType == FeaturesType.GOODS);
            return new RepeatWinModelDto(repeatWins, isBonusSpin);
        }

        private List<double> GetRepeatWins(SpinResponseEx response)
        {
            var result = new List<double>();

            var progressiveFeatureState = response.FeatureStates.FirstOrDefault(s => s.FeatureType == "PROGRESSIVE_FEATURE");
            // With no PROGRESSIVE_FEATURE state the result is an empty list, and the base lookup
            // is never used.
            if (progressiveFeatureState == null)
            {
                return result;
            }

            var externalGameCombinationWinAmountValue =
                progressiveFeatureState.Values.FirstOrDefault(
                    value => value.name == "EXTERNAL_GAME_COMBINATIONWINAMOUNT");

            if (externalGameCombinationWinAmountValue == null)
            {
                // The progressive state exists but carries no external amounts, so the base
                // builder's own amounts are used.
                return base.GetRepeatWins(response);
            }

            // The stored value must be a List<double> or the cast throws. The cast returns that
            // same list object, so any change to the result also changes the state's value.
            result = (List<double>)externalGameCombinationWinAmountValue.value;
            return result;
        }
    }
}
