/*
 * Triggers the feature when the RESPIN state of feature 0 has a CURRENT counter equal to a
 * positive TOTAL, and only when a previous response exists. The RESPIN state and both named values
 * must be present, because they are dereferenced without checks.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.AdjacentChips
{
    public class HappyLionCrackItAdjacentChipsFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            var values = featureContext.CurrentResponse.FeatureStates
                .FirstOrDefault(s => s.FeatureId == 0 && s.FeatureType == "RESPIN").Values;

            var total = System.Convert.ToInt32(values.Where(x => x.name == "TOTAL").FirstOrDefault().value);
            var current = System.Convert.ToInt32(values.Where(x => x.name == "CURRENT").FirstOrDefault().value);

            return total == current && total > 0 && featureContext.PreviousResponse != null;
        }
    }
}
