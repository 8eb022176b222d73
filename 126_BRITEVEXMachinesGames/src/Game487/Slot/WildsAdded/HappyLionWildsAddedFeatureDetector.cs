/*
 * Detects the feature only when the spin response reports that free spins begin and the spin won
 * zero retriggered free spins. The cast throws if the current response is not a SpinResponse.
 */
#region <<Compiler directives>>

using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

#endregion

namespace BRITEVEX.Machines.Games.Game487.Slot.WildsAdded
{
    public class HappyLionWildsAddedFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            var spinResponse = (global::ReelsEngine.BaseGame.ReelNetAPI.SpinResponse) featureContext.CurrentResponse;
            return spinResponse.FreeSpins.IsBegin && 
                   featureContext.CurrentResponse.Spin.RetriggerFreeSpinsWon == 0;
        }
    }
}
