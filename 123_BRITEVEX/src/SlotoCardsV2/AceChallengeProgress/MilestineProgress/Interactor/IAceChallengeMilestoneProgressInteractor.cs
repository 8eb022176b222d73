/*
 * Returns the current milestone's image URL as a string.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.MilestineProgress.Interactor
{
	internal interface IAceChallengeMilestoneProgressInteractor
	{
        string GetCurrentMilestoneImageUrl();
    }
}
