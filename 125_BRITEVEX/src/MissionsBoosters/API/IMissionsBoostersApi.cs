/*
 * Fetches the booster DTO array for a feature string asynchronously.
 */
using System.Threading.Tasks;
using BRITEVEX.MissionsBoosters.Dto;

namespace BRITEVEX.MissionsBoosters.API
{
	public interface IMissionsBoostersApi
	{
		Task<MissionsBoostersBoosterDto[]> Get(string feature);
	}
}
