namespace BRITEVEX.SlotoCardsV2.Tutorial.Onboarding.Steps.Common.Model
{
    /// <summary>
    /// What an album popup hands the onboarding step shown over it (marked when the step runs in a sequence).
    /// </summary>
    public interface ISlotoCardsPopupAdditionalData : ISlotoCardsStepsSequenced
    {
    }
}
