/*
 * Reports the respin feature as present in the current response when the next spin will be the
 * first respin, or when the current spin was a respin.
 */
using BRITEVEX.Machines.Networking.Model.Interface;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game444.Slot.Respin
{
    public class MyDearPuppyRespinsFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            IRespinModel respin = featureContext.CurrentResponse.Respin;

            return respin.NextSpinWillBeFirstRespin || respin.WasRespin;
        }
    }
}
