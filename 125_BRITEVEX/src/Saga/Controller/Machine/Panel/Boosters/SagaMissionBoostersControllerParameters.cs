/*
 * Read-only bundle of the progress booster view and the boostable mission views that
 * SagaMissionBoostersController is built from.
 */
using BRITEVEX.Saga.View.Panel;

namespace BRITEVEX.Saga.Controller.Machine.Panel.Boosters
{
    public class SagaMissionBoostersControllerParameters
    {
        public readonly IMissionProgressBoosterView BoosterView;
        public readonly IBoostableMissionView[] BoostableMissionViews;
        
        public SagaMissionBoostersControllerParameters(
            IMissionProgressBoosterView boosterView,
            IBoostableMissionView[] boostableMissionViews)
        {
            BoosterView = boosterView;
            BoostableMissionViews = boostableMissionViews;
        }
    }
}
