/*
 * Fetches one string asset per album set from the dynamic assets service and returns them keyed by
 * set id. The album's asset entry is refreshed in the cache first, and then all per-set lookups
 * run at the same time against it. For album 7 with sets 1 and 2, the asset id is
 * "extra_rewards_7" and the names are "extra_reward_1" and "extra_reward_2".
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
	public class LoadExtraRewardsAssetsAssetsCommand : ILoadExtraRewardsAssetsCommand
	{
		private readonly IDynamicAssetsService _assetsService;
		private string assetIdPrefix = "extra_rewards_";
		private string assetNamePrefix = "extra_reward_";

		public LoadExtraRewardsAssetsAssetsCommand(IDynamicAssetsService assetsService)
		{
			_assetsService = assetsService;
		}

		public async Task<Dictionary<int, string>> Execute(int albumId, SetConfigDto[] sets)
		{
			var assetId = $"{assetIdPrefix}{albumId}";
			var assetsId = new[] {assetId};
			// ToList runs at once, so a null sets array throws here. The Select is lazy and is
			// enumerated once, by the loop below.
			var assetNamesMap = sets
				.ToList()
				.Select(s => new KeyValuePair<int, string>(s.id, $"{assetNamePrefix}{s.id}"));

			await _assetsService.UpdateAssetsCache(assetsId);
			var loadingUrlTasks = new List<KeyValuePair<int, Task<string>>>();
			foreach (var assetNamePair in assetNamesMap)
			{
				var loadUrlTask = _assetsService.GetAssetWithCache<string>(assetsId, assetNamePair.Value, CancellationToken.None);
				var taskPair = new KeyValuePair<int, Task<string>>(assetNamePair.Key, loadUrlTask);
				loadingUrlTasks.Add(taskPair);
			}

			await Task.WhenAll(loadingUrlTasks.Select(x => x.Value));

			var result = new Dictionary<int, string>();
			// Dictionary.Add throws if two sets share an id. An empty sets array gives an empty
			// dictionary after the cache update.
			loadingUrlTasks.ForEach(t => result.Add(t.Key, t.Value.Result));
			return result;
		}
	}
}
