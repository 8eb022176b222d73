/*
 * Detects the jackpot-icons feature when the current response holds at least one icon whose id is
 * in the jackpot icon id list; an empty icon list gives false.
 */
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.JackpotIcons
{
    public class HappyLionCrackItJackpotIconsFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Icons.Count(i =>
                       HappyLionCrackItConstants.JackpotIconsIds.Contains(i.IconId)) > 0;
        }
    }
}
