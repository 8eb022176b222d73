/*
 * Returns true when the next spin will be a respin or the current response was the last respin, so
 * the final respin also counts.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.LastIconAnticipator
{
    public class SweetToothRespinFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return featureContext.CurrentResponse.Respin.NextSpinWillBeRespin || featureContext.CurrentResponse.Respin.WasLastRespin;
        }
    }
}
