/*
 * Reports the feature only when the current spin was a free spin and it retriggered at least one
 * free spin; in any other case the feature is not detected.
 */
using BRITEVEX.GameNRE;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.RepeatWinIcons
{
    public class SweetToothRepeatWinIconsFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Spin.WasFreeSpin &&
                   featureContext.CurrentResponse.Spin.RetriggerFreeSpinsWon > 0;
        }
    }
}
