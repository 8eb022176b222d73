/*
 * Decides whether a feature applies to a response. Detect returns whatever CustomDetect returns,
 * and Initialize passes the data context on to OnInitialize, which does nothing by default.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.Abstract
{
    public abstract class FeatureDetectorBase
    {
        public bool Detect(IResponseFeatureContext featureContext)
        {
           return CustomDetect(featureContext);
        }

        protected abstract bool CustomDetect(IResponseFeatureContext featureContext);

        public void Initialize(IFeatureInitializeDataContext featureInitializeContext)
        {
            OnInitialize(featureInitializeContext);
        }

        protected virtual void OnInitialize(IFeatureInitializeDataContext featureInitializeContext)
        {

        }
    }
}
