/*
 * Carries to the mission-completed popup whether every task in the current step is finished.
 */
namespace BRITEVEX.Saga.Controller.Popup
{
    public class SagaMissionCompletedControllerParameters
    {
        public readonly bool IsLastTaskFinished;
        public SagaMissionCompletedControllerParameters(bool isLastTaskFinished)
        {
            IsLastTaskFinished = isLastTaskFinished;
        }
    }
}
