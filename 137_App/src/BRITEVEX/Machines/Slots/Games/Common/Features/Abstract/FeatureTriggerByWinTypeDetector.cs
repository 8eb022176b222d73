// Written from the program's callers (the feature sets of 125 and 126): finds the feature when the response carries a feature trigger of the given win type.
using System.Linq;
using BRITEVEX.GameNRE.Model;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public class FeatureTriggerByWinTypeDetector : FeatureDetectorBase
    {
        private readonly FeaturesType _winType;

        public FeatureTriggerByWinTypeDetector(FeaturesType winType)
        {
            _winType = winType;
        }

        protected override bool CustomDetect(IResponseFeatureContext featureContext) =>
            featureContext.CurrentResponse.FeaturesTrigger != null &&
            featureContext.CurrentResponse.FeaturesTrigger.Any(t => t.WinType != null && (string)t.WinType.ToString() == _winType.ToString());
    }
}
