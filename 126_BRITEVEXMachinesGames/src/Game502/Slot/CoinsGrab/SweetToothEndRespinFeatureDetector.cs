/*
 * Treats the coins grab respin as finished when the response's feature triggers include one that
 * targets "RESPIN" and has the win type BonusGameAfterRespin. CustomDetect is overridden to return
 * only this check.
 */
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.CoinsGrabFeature;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors.Respin.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Games.Game502.Slot.CoinsGrab
{
    public class SweetToothEndRespinFeatureDetector : CoinsGrabEndRespinFeatureDetector
    {
        public SweetToothEndRespinFeatureDetector(IRespinDetectorCommandFactory respinDetectorCommandFactory)
            : base(respinDetectorCommandFactory)
        {
        }
 
        protected override bool CustomDetect(IResponseFeatureContext featureContext)
        {
            return IsCoingGrabFinished(featureContext);
        }

        private bool IsCoingGrabFinished(IResponseFeatureContext featureContext)
        {
            var features =
                featureContext.CurrentResponse.FeaturesTrigger.Where(x => x.TargetType == "RESPIN")
                    .ToArray();

            // With no RESPIN triggers, or none of that win type, the result is false; for example,
            // a single RESPIN trigger of another win type gives false.
            if (features.Length > 0)
            {
                if (features.Where(feature => feature.WinType == FeaturesType.BonusGameAfterRespin).FirstOrDefault() != null)
                {
                    return true;
                }
            }

            return false;
        }
    }  
}
