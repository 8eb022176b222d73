/*
 * Shared base for step data, holding the IsSequenced flag that OnboardingStep.Execute sets.
 */
namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model
{
    public class SlotoCardsPopupAdditionalDataBase : ISlotoCardsPopupAdditionalData, ISlotoCardsStepsSequenced
    {
        public bool IsSequenced { get; set; }
    }
}
