/*
 * Fetches the ace challenge configuration DTO for an album id asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.AceChallenge.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.AceChallenge.Service
{
	public interface IAceChallengeService
	{
		Task<AceChallengeDto> GetChallengeConfig(int albumId);
	}
}
