/*
 * Model-level progress map operations keyed by skin id. They cover the map state, selection by
 * group and type, rewards, clan info, and clearing the cache for a single skin.
 */
using BRITEVEX.Clans.API.Model;
using BRITEVEX.ProgressMap.Model;
using System.Threading.Tasks;

namespace BRITEVEX.ProgressMap.Service
{
	public interface IProgressMapService
	{
		Task<MapModel> GetMapState(int skinId);

		Task<MapModel> SelectProgress(int skinId, int groupId, string type);

		Task<MapModel> GetReward(int skinId, string type);

		Task<MapClanModel> GetClanInfo(CompactClanModel compactClanModel, int skinId, string item, int groupId);

		void CleanCache(int skinId);
	}
}
