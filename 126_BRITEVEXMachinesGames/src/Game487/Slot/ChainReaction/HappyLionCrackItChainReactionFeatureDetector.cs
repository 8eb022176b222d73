/*
 * Detects the chain reaction feature during respins.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game487.Slot.ChainReaction
{
    public class HappyLionCrackItChainReactionFeatureDetector : FeatureDetectorBase
    {
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            // True while respins remain or on the last respin; for example RespinLeft 0 with
            // WasLastRespin true still counts, so the feature lasts through the final respin.
            return featureContext.CurrentResponse.Respin.RespinLeft > 0 || featureContext.CurrentResponse.Respin.WasLastRespin;
        }
    }
}
