/*
 * Answers the GetAdventuresMachineIconUrl command with an icon URL for the requested machine. It
 * takes the active mission from the cached lobby info and refreshes that info when the cache is
 * null or the Empty sentinel. It then looks the machine id up under the mission's custom icon
 * asset key. When that lookup gives null or empty, it asks the shared machine icon key. The token
 * is checked after each lookup, and a cancelled run returns without setting Result.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using Linq.Extras;
using BRITEVEX.Adventures.API.EventBus;
using BRITEVEX.Adventures.Model.ShortInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.Adventures.Command.Binder
{
	public class GetAdventuresMachineIconUrlCommand : EventBusCommand<GetAdventuresMachineIconUrlCommandParams>
	{
		private readonly IAdventuresService _adventuresService;
		private readonly IDynamicAssetsService _dynamicAssetsService;

		public GetAdventuresMachineIconUrlCommand(ResponseWithTopic responseWithTopic, IEventBusService busService, IAdventuresService adventuresService, IDynamicAssetsService dynamicAssetsService) : base(responseWithTopic, busService)
		{
			_adventuresService = adventuresService;
			_dynamicAssetsService = dynamicAssetsService;
		}

		protected override async Task ProcessCommand(GetAdventuresMachineIconUrlCommandParams eventBusParams)
		{
			MissionsShortInfoModel missionShortInfo = _adventuresService.GetAdventureLobbyCachedInfo();
			// Both null and the Empty sentinel count as no cached lobby info, so either one forces
			// a refresh before the active mission is read.
			if (missionShortInfo == null || missionShortInfo == MissionsShortInfoModel.Empty)
			{
				missionShortInfo = await _adventuresService.UpdateAdventureLobbyInfo();

				if (eventBusParams.Token.IsCancellationRequested)
				{
					return;
				}
			}

			var customMachineIconAssetKey = AdventuresAssetKeyBuilder.GetCustomMachineIconsAssetKey(missionShortInfo.GetActiveMission().MissionUid);
			// The machine id is turned into a string and used as the asset name inside the custom
			// key.
			var machineIconUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache(customMachineIconAssetKey, $"{eventBusParams.MachineId}", eventBusParams.Token);
			
			if (eventBusParams.Token.IsCancellationRequested)
			{
				return;
			}
			
			// An empty string is treated like a missing URL, so it also falls back to the shared
			// key.
			if (machineIconUrl.IsNullOrEmpty())
			{
				machineIconUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache("ADVENTURES_MACHINE_ICONS", 
					$"{eventBusParams.MachineId}", eventBusParams.Token);
				
				if (eventBusParams.Token.IsCancellationRequested)
				{
					return;
				}
			}

			// If neither key has an entry, Result is whatever the second lookup returned, which
			// can be null or empty.
			Result = machineIconUrl;
		}
	}
}
