/*
 * Event names for the ace challenge progress bus. Because each constant uses nameof, its value
 * equals its own identifier.
 */
namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Events
{
    public static class AceChallengeProgressEventBusEvents
	{
		public const string CheckAvailabilityAceChallengeProgress = nameof(CheckAvailabilityAceChallengeProgress);
		public const string ShowAceChallengeProgress = nameof(ShowAceChallengeProgress);
	}
}
