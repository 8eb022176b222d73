/*
 * Server API for a progress map chosen by mapId. It reads the map state, selects an item, claims
 * the reward for an action string, and fetches info on a list of users for an item and group.
 */
using BRITEVEX.ProgressMap.Dto;
using System.Threading.Tasks;

namespace BRITEVEX.ProgressMap.API
{
	/// <summary>
	/// ProgressMap API
	/// </summary>
	public interface IProgressMapApi
	{
		Task<MapDto> GetMapState(int mapId);

		Task<MapDto> SelectProgress(int mapId, int itemId);

		Task<MapDto> GetReward(int mapId, string action);

		Task<MapUserDto[]> GetUsersInfo(int mapId, string[] users, string item, int groupId);
	}
}
