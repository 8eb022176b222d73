/*
 * Checks whether ace challenge progress is available for a given context.
 */
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Verification
{
	internal interface IAceChallengeProgressVerification
    {
        bool VerifyAvailabilityAceChallengeProgress(AceChallengeProgressContext context);
    }
}
