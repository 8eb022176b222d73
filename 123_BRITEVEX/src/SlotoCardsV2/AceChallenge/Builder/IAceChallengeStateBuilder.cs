/*
 * Converts an ace challenge configuration DTO into the AceChallengeState model.
 */
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Builder
{
	public interface IAceChallengeStateBuilder
	{
		AceChallengeState BuildState(AceChallengeDto aceChallengeConfigDto);
	}
}
