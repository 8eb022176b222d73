/*
 * Fallback step controller for unknown step types. It raises StepActivatedAndCompleted as soon as
 * the step is handled, so the parent activates and completes the step in one go.
 */
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Tutorial.Api.Model;
using SF.Common.UI;

namespace BRITEVEX.Tutorial.Controller.OnBoarding.OnBoardingProgress
{
    public class StepProgressEmptyController : StepProgressBaseController
    {
        public StepProgressEmptyController(StepProgressParameters parameters, 
            UIFactory uiFactory, IOverlayFactory overlayFactory, global::EventBus.IEventBusSubscriber eventBusSubscriber,
            SlotomaniaAnalytics analytics)
            : base(parameters, uiFactory, overlayFactory, eventBusSubscriber, analytics)
        {
        }

        public override void HandleStepProgress()
        {
            SendStepActivatedAndCompletedEvent(Step);
        }
    }
}
