/*
 * Reports the wild animation feature as present when any icon on any win line of the current
 * response has an id in the wild id set. It returns true at the first match, and false when there
 * are no win lines or no wild on them.
 */
using System.Linq;
using BRITEVEX.Machines.Networking.Infos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game488.Slot.WildAnimationFeature
{
    public class ChasingFirefliesWildAnimationDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            foreach (var combinationInfo in featureContext.CurrentResponse.Combination.GetAll().GetWinLines())
            {
                foreach (var iconInfo in combinationInfo.Icons)
                {
                    if (ChasingFirefliesConstants.WildIconsIds.Contains(iconInfo.IconId))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
