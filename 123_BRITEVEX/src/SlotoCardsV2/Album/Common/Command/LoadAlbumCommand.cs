/*
 * Loads one album's config, rewards, bundle rewards and state, caching each in the album storage
 * and reading back from it. Execute lets only one caller in at a time through a one-slot
 * semaphore. ExecuteInternal then runs four steps in order: config, rewards, bundle rewards (which
 * reads the rewards the previous step stored), and finally state. For an album that the shiny info
 * pairs with a shiny album, the state step calls ExecuteInternal again to load the partner album
 * and builds a combined state. Otherwise it builds a plain state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Album.Common.Service;
using BRITEVEX.SlotoCardsV2.Album.Common.Service.Dto;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Command;
using BRITEVEX.SlotoCardsV2.Album.Shiny.Model;
using BRITEVEX.SlotoCardsV2.Common.Model;
using BRITEVEX.SlotoCardsV2.Common.Model.Config;
using Nito.AsyncEx;

namespace BRITEVEX.SlotoCardsV2.Album.Common.Command
{
	internal class LoadAlbumCommand : ILoadAlbumCommand, IExternalAlbumLoader
	{
		private readonly IAlbumService _service;
		private readonly ILimitedCardsService _limitedCardsService;
		private readonly IBundlesService _bundleService;
		private readonly ILoadShinyInfoCommand _loadShinyInfoCommand;
		private readonly ILoadAlbumsInfoCommand _loadAlbumsInfoCommand;

		private readonly IAlbumsStorageMutable _storage;
		private readonly IAlbumConfigBuilder _configBuilder;
		private readonly IAlbumStateBuilder _stateBuilder;
		private readonly IAlbumRewardBuilder _rewardBuilder;

		private readonly IShinyRegularAlbumStateBuilder _regularStateBuilder;
		private readonly IShinyShinyAlbumStateBuilder _shinyStateBuilder;

		private readonly ILoadExtraRewardsAssetsCommand _extraRewardsAssetsCommand;
		private readonly IGetExtendedCardsInfoCommand _getExtendedCardsInfoCommand;

		/// <summary>
		/// The count is one, so only one load runs at a time. The semaphore is not reentrant, which
		/// is why nested loads call ExecuteInternal rather than Execute, which would wait forever.
		/// </summary>
		private readonly AsyncSemaphore _loadSemaphore = new AsyncSemaphore(1);

		public LoadAlbumCommand(IAlbumService service,
			ILimitedCardsService limitedCardsService,
			IBundlesService bundleService,
			IAlbumsStorageMutable storage,
			IAlbumConfigBuilder configBuilder,
			IAlbumStateBuilder stateBuilder,
			IAlbumRewardBuilder rewardBuilder,
			ILoadShinyInfoCommand loadShinyInfoCommand,
			ILoadAlbumsInfoCommand loadAlbumsInfoCommand,
			IShinyRegularAlbumStateBuilder regularStateBuilder,
			IShinyShinyAlbumStateBuilder shinyStateBuilder,
			ILoadExtraRewardsAssetsCommand extraRewardsAssetsCommand,
			IGetExtendedCardsInfoCommand getExtendedCardsInfoCommand)
		{

			_service = service;
			_storage = storage;
			_limitedCardsService = limitedCardsService;
			_bundleService = bundleService;
			_configBuilder = configBuilder;
			_stateBuilder = stateBuilder;
			_rewardBuilder = rewardBuilder;
			_loadShinyInfoCommand = loadShinyInfoCommand;
			_loadAlbumsInfoCommand = loadAlbumsInfoCommand;
			_regularStateBuilder = regularStateBuilder;
			_shinyStateBuilder = shinyStateBuilder;
			_extraRewardsAssetsCommand = extraRewardsAssetsCommand;
			_getExtendedCardsInfoCommand = getExtendedCardsInfoCommand;
		}

		/// <summary>
		/// The semaphore is released in finally, so a load that throws does not block later
		/// callers. An iteration of -1 means the album's iteration is looked up from the album
		/// info.
		/// </summary>
		public async Task<AlbumState> Execute(int albumId, int iteration = -1, bool forceUpdate = false, bool ignoreShiny = false, bool mergeIterations = false,
            bool shouldTriggerPostTasks = true, int repeatableAlbumDifficulty = -1, bool useRepeatableAlbumDifficulty = false)
		{
			try
			{
				await _loadSemaphore.WaitAsync();

				return await ExecuteInternal(albumId, iteration, forceUpdate, ignoreShiny, mergeIterations);
			}
			finally
			{
				_loadSemaphore.Release();
			}
		}

		/// <summary>
		/// This is the entry used as the external loader. It never forces an update.
		/// </summary>
		public Task<AlbumState> LoadAlbum(int albumId, int iteration = -1, bool ignoreShiny = false, bool isAlbumRunModelRequired = true)
		{
			return Execute(albumId, iteration, forceUpdate: false, ignoreShiny: ignoreShiny);
		}

		/// <summary>
		/// Rewards and bundle rewards are loaded for their effect on storage, and their results are
		/// not used here. Order matters: LoadBundleRewards reads the reward that LoadAlbumRewards
		/// stored, so swapping them would give no bundle rewards on a first load.
		/// </summary>
		private async Task<AlbumState> ExecuteInternal(int albumId, int iteration, bool forceUpdate, bool ignoreShiny = false, bool mergeIterations = false)
		{
			var config = await LoadAlbumConfig(albumId);
			await LoadAlbumRewards(albumId);
			await LoadBundleRewards(albumId, forceUpdate);

			return await LoadAlbumState(albumId, iteration, config, forceUpdate, ignoreShiny, mergeIterations);
		}

		/// <summary>
		/// Returns the cached config, or fetches, builds and caches it. When the service returns no
		/// config it returns null without caching, so the next call asks again.
		/// </summary>
		private async Task<AlbumConfig> LoadAlbumConfig(int albumId)
		{
			var albumConfig = _storage.GetAlbumConfig(albumId);
			if (albumConfig == null)
			{
				// This request starts before the config request and is awaited only just before
				// building, so it overlaps the config, extra rewards and extended cards requests.
				var loadingLimitedTask = _limitedCardsService.GetLimitedCardsInfo(albumId);

				AlbumConfigDto albumConfigDto = await _service.GetAlbumConfig(albumId);
				if (albumConfigDto == null)
				{
					return null;
				}

				var setsExtraRewardUrls = await _extraRewardsAssetsCommand.Execute(albumId, albumConfigDto.sets);

				Dictionary<int, ExtendedCardInfoDto> extendedCardsInfo = await _getExtendedCardsInfoCommand.Execute(albumConfigDto.sets);

				LimitedCardsDto limitedCardsDto = await loadingLimitedTask;
				albumConfig = _configBuilder.Build(albumConfigDto, limitedCardsDto, setsExtraRewardUrls, extendedCardsInfo);
				_storage.SetAlbumConfig(albumId, albumConfig);
			}

			return albumConfig;
		}

		/// <summary>
		/// Works as cache-or-fetch like the config. A null reward DTO leaves storage untouched.
		/// </summary>
		private async Task<AlbumReward> LoadAlbumRewards(int albumId)
		{
			var albumReward = _storage.GetAlbumReward(albumId);
			if (albumReward == null)
			{
				var dto = await _service.GetAlbumReward(albumId);
				if (dto == null)
				{
					return null;
				}

				albumReward = _rewardBuilder.Build(dto);
				_storage.SetAlbumReward(albumId, albumReward);
			}

			return albumReward;
		}

		/// <summary>
		/// Unlike config and rewards, forceUpdate refetches even when a cached value exists. Bundle
		/// ids are the album-level id followed by each set's non-null id, so an album bundle "a"
		/// and sets with "b", null and "c" give ["a","b","c"]. With no reward or no ids it returns
		/// null and stores nothing, leaving any earlier cached value in place.
		/// </summary>
		private async Task<AlbumExternalReward> LoadBundleRewards(int albumId, bool forceUpdate)
		{
			var albumReward = _storage.GetAlbumReward(albumId);
			var albumExternalReward = _storage.GetAlbumExternalReward(albumId);

			if (albumExternalReward == null || forceUpdate)
			{
				if (albumReward == null)
				{
					return null;
				}

				List<string> bundleIds = new List<string>();
				if (albumReward.ExternalBundleId != null)
				{
					bundleIds.Add(albumReward.ExternalBundleId);
				}

				if (albumReward.SetRewards != null)
				{
					var bundlePerSetIds = albumReward.SetRewards
						.Where(x => x.ExternalBundleId != null)
						.Select(x => x.ExternalBundleId);
					if (bundlePerSetIds.Any())
					{
						bundleIds.AddRange(bundlePerSetIds);
					}
				}

				if (!bundleIds.Any())
				{
					return null;
				}

				var bundlesInfos = await _bundleService.GetBundlesList(bundleIds.ToArray());
				albumExternalReward = new AlbumExternalReward(bundlesInfos);
				_storage.SetAlbumExternalReward(albumId, albumExternalReward);
			}

			return albumExternalReward;
		}

		private async Task<AlbumState> LoadAlbumState(int albumId, int iteration, AlbumConfig config, bool forceUpdate, bool ignoreShiny = false, bool mergeIterations = false)
		{
			// A negative iteration is replaced by the iteration in the album info, loading the
			// album collection first if this album is not yet known. If the album is still
			// unknown, the negative value stays and is used as is for both the storage key and the
			// request.
			if (iteration < 0)
			{
				AlbumInfo albumInfo = _storage.GetAlbumInfo(albumId);
				if (albumInfo == null)
				{
					// albums info not loaded yet
					await _loadAlbumsInfoCommand.LoadAlbumsInfo();
				}
				albumInfo = _storage.GetAlbumInfo(albumId);
				if (albumInfo != null)
				{
					iteration = albumInfo.Iteration;
				}
			}

			// A cached state is reused unless forceUpdate is set.
			var albumState = _storage.GetAlbumState(albumId, iteration);
			if (albumState == null || forceUpdate)
			{
				ShinyInfo shinyInfo = await _loadShinyInfoCommand.Execute();
				ShinyAlbumInfo shinyAlbumInfo;
				// The album counts as paired if it is either the regular or the shiny member of a
				// pair. The regular lookup is tried first, and a null shiny info means a plain
				// state.
				if (shinyInfo != null
				 && (shinyInfo.AlbumsInfo.TryGetByRegularId(albumId, out shinyAlbumInfo)
				  || shinyInfo.AlbumsInfo.TryGetByShinyId(albumId, out shinyAlbumInfo)))
				{
					bool isRegular = albumId == shinyAlbumInfo.RegularAlbumId;
					if (isRegular)
					{
						if (!ignoreShiny)
						{
							albumState = await GetShinyRegularAlbumState(albumId, iteration, config, shinyAlbumInfo, forceUpdate, mergeIterations);
						}
						else
						{
							albumState = await GetRegularAlbumState(albumId, iteration, config, mergeIterations);
						}
					}
					else
					{
						// The shiny album's state is always requested and built for iteration 0,
						// though it is stored below under the iteration resolved above.
						albumState = await GetShinyShinyAlbumState(albumId, iteration: 0, config: config, shinyAlbumInfo: shinyAlbumInfo, mergeIterations: mergeIterations);
					}
				}
				else
				{
					albumState = await GetRegularAlbumState(albumId, iteration, config, mergeIterations);
				}

				_storage.SetAlbumState(albumId, iteration, albumState, true);
			}

			// Returns what storage holds after the write, not the local value.
			return _storage.GetAlbumState(albumId, iteration);
		}

		/// <summary>
		/// Requests this album's state and fully loads the shiny partner at the same time. For
		/// example, with regular album 10 and shiny album 11, loading 10 runs ExecuteInternal(11).
		/// That call's state step takes the shiny branch and reads album 10's config, which this
		/// load's first step already cached.
		/// </summary>
		private async Task<AlbumState> GetShinyRegularAlbumState(int albumId, int iteration, AlbumConfig config, ShinyAlbumInfo shinyAlbumInfo, bool forceUpdate, bool mergeIterations)
		{
			var getAlbumStateDtoTask = _service.GetAlbumState(albumId, iteration, mergeIterations);
			//important - if task is launched with Task.Run, recurrent requests to config are possible
			var getAlbumWithShinyStateTask = ExecuteInternal(shinyAlbumInfo.ShinyAlbumId, iteration, forceUpdate, ignoreShiny: false, mergeIterations: false);

			// If either task fails, WhenAll rethrows and no state is stored for this album.
			await Task.WhenAll(getAlbumStateDtoTask, getAlbumWithShinyStateTask);

			var albumStateDto = getAlbumStateDtoTask.Result;
			albumStateDto = EnsureAlbumStateDto(albumStateDto, albumId);

			var albumWithShinyState = getAlbumWithShinyStateTask.Result;

			// A null partner state falls back to the plain builder, without shiny data.
			if (albumWithShinyState != null)
			{
				var shinyAlbumState = new ShinyAlbumState(albumWithShinyState, albumId, shinyAlbumInfo.ShinyCardsMap);
				return _regularStateBuilder.Build(albumStateDto, config, shinyAlbumState, iteration);
			}
			else
			{
				return _stateBuilder.Build(albumStateDto, config, iteration);
			}
		}

		/// <summary>
		/// Requests the shiny album's state and the regular album's config at the same time, since
		/// the shiny builder needs that config. Without the config the plain builder is used.
		/// </summary>
		private async Task<AlbumState> GetShinyShinyAlbumState(int albumId, int iteration, AlbumConfig config, ShinyAlbumInfo shinyAlbumInfo, bool mergeIterations)
		{
			var getAlbumStateDtoTask = _service.GetAlbumState(albumId, iteration, mergeIterations);
			var getRegularAlbumConfigTask = LoadAlbumConfig(shinyAlbumInfo.RegularAlbumId);

			await Task.WhenAll(getAlbumStateDtoTask, getRegularAlbumConfigTask);

			var albumStateDto = getAlbumStateDtoTask.Result;
			albumStateDto = EnsureAlbumStateDto(albumStateDto, albumId);

			var regularAlbumConfig = getRegularAlbumConfigTask.Result;

			if (regularAlbumConfig != null)
			{
				return _shinyStateBuilder.Build(albumStateDto, config, regularAlbumConfig, shinyAlbumInfo, iteration);
			}
			else
			{
				return _stateBuilder.Build(albumStateDto, config, iteration);
			}
		}

		private async Task<AlbumState> GetRegularAlbumState(int albumId, int iteration, AlbumConfig config, bool mergeIterations)
		{
			AlbumStateDto albumStateDto = await _service.GetAlbumState(albumId, iteration, mergeIterations);
			albumStateDto = EnsureAlbumStateDto(albumStateDto, albumId);
			return _stateBuilder.Build(albumStateDto, config, iteration);
		}

		/// <summary>
		/// When the service returns nothing, substitutes an empty state with the album id and zero
		/// sets, so the builders always get a non-null DTO.
		/// </summary>
		private AlbumStateDto EnsureAlbumStateDto(AlbumStateDto dto, int albumId)
		{
			if (dto == null)
			{
				dto = new AlbumStateDto()
				{
					Id = albumId,
					Sets = new SetStateDto[] { }
				};
			}

			return dto;
		}
	}
}
