/*
 * Carries out the loading steps for the progress popup and stores each result in the shared
 * mutable storage. SaveContextInfo has to run first, because the other methods read the album id
 * and iteration from storage, not from the context. LoadStaticAssets, LoadDynamicAssets and
 * LoadAceChallengeState are independent of each other. LoadMilestoneImage needs both the URL map
 * and the current milestone, so it runs only after the dynamic assets and the state are loaded.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using SF.Common;
using SF.Common.Network;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.SlotoCardsV2.AceChallenge.Command;
using BRITEVEX.SlotoCardsV2.AceChallenge.Model;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Configuration;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Storage;
using XLog;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Loading.Interactor
{
	internal class AceChallengeProgressLoadingInteractor : IAceChallengeProgressLoadingInteractor
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AceChallengeProgressLoadingInteractor));

		/// <summary>
		/// An iteration at or above this value skips the server state.
		/// </summary>
		private const int IgnoreProgressFromIteration = 1;
		/// <summary>
		/// The milestone shown when progress is skipped; it goes to storage as it is, without the
		/// +1 shift.
		/// </summary>
		private const int MilestoneIgnoreProgress = 4;
		private readonly IAceChallengeProgressConfig _aceChallengeProgressConfig;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly ILoadAceChallengeStateCommand _loadAceChallengeStateCommand;
		private readonly IAceChallengeProgressStorageMutable _aceChallengeProgressStorage;
		private readonly IWebImageLoader _webImageLoaded;

		public AceChallengeProgressLoadingInteractor(
			IAceChallengeProgressConfig aceChallengeProgressConfig,
			IRemoteAssetsHandler assetsHandler,
			IDynamicAssetsService dynamicAssetsService, 
			ILoadAceChallengeStateCommand loadAceChallengeStateCommand,
			IAceChallengeProgressStorageMutable aceChallengeProgressStorage,
			IWebImageLoader webImageLoaded)
		{
			_aceChallengeProgressConfig = aceChallengeProgressConfig;
			_assetsHandler = assetsHandler;
			_dynamicAssetsService = dynamicAssetsService;
			_loadAceChallengeStateCommand = loadAceChallengeStateCommand;
			_aceChallengeProgressStorage = aceChallengeProgressStorage;
			_webImageLoaded = webImageLoaded;
		}

		/// <summary>
		/// Only copies the two values that the load methods read later.
		/// </summary>
		public void SaveContextInfo(AceChallengeProgressContext context)
		{
			_aceChallengeProgressStorage.AlbumId = context.AlbumId;
			_aceChallengeProgressStorage.Iteration = context.Iteration;
		}

		public Task<bool> LoadStaticAssets(CancellationToken stopToken)
		{
			return _assetsHandler.RequestAndWait(_aceChallengeProgressConfig.AssetsTag, stopToken);
		}

		public async Task<Unit> LoadDynamicAssets(CancellationToken stopToken)
		{
			// Example: album 7 refreshes the cache for "ace_challenge_7" and then keeps only asset
			// names that start with "milestone_".
			var assetKey = _aceChallengeProgressConfig.GetAceChallengeAssetKey(_aceChallengeProgressStorage.AlbumId);
			var assetKeyAsArray = new[] { assetKey };
			// Load to cache
			await _dynamicAssetsService.UpdateAssetsCache(assetKeyAsArray);
			// On cancellation it returns early and leaves MilestoneUrls as it was.
			if (stopToken.IsCancellationRequested) return Unit.Nothing;
			// Load to Dictionary
			var assetsName = _dynamicAssetsService.GetAssetNames(assetKeyAsArray)
				.Where(x => x.StartsWith(_aceChallengeProgressConfig.AssetNameMilestonePrefix))
				.ToArray();
			// The returned map is keyed by asset name, and GetCurrentMilestoneImageUrl later reads
			// its values as image URLs.
			var milestoneUrls = await _dynamicAssetsService.GetTextAssetsWithCache(assetKey, assetsName, stopToken: stopToken);
			if (stopToken.IsCancellationRequested) return Unit.Nothing;

			_aceChallengeProgressStorage.SetMilestoneUrls(milestoneUrls);
			return Unit.Nothing;
		}

		public Task<Unit> LoadAceChallengeState(CancellationToken stopToken)
		{
			// Example: iteration 0 asks the command for the server state; iteration 1 or higher
			// stores milestone 4 and finishes at once with no request.
			if (_aceChallengeProgressStorage.Iteration >= IgnoreProgressFromIteration)
			{
				UpdateCurrentMilestoneInStorage(MilestoneIgnoreProgress);
				return Task.FromResult(Unit.Nothing);
			}
			// SaveAceChallengeState receives the command's result and throws ArgumentException if
			// the state is null.
			return _loadAceChallengeStateCommand.Execute(_aceChallengeProgressStorage.AlbumId, stopToken)
				.Then(SaveAceChallengeState, stopToken);
		}

		public async Task<Unit> LoadMilestoneImage(CancellationToken stopToken)
		{
			// The URL is stored and passed to LoadInQueue even when it is null because the
			// milestone name was not found.
			_aceChallengeProgressStorage.CurrentMilestoneImageUrl = GetCurrentMilestoneImageUrl();
			await _webImageLoaded.LoadInQueue(_aceChallengeProgressStorage.CurrentMilestoneImageUrl, stopToken);
			return Unit.Nothing;
		}

		private void SaveAceChallengeState(AceChallengeState aceChallengeState)
		{
			if (aceChallengeState == null)
				throw new ArgumentException("Can not be null.", nameof(aceChallengeState));

			// Example: a server milestone of 0 is stored as 1, which maps to the asset
			// "milestone_1".
			var currentMilestone = NormilizeMilestoneNumber(aceChallengeState.AceChallengeCurrentMilestone);
			UpdateCurrentMilestoneInStorage(currentMilestone);
		}

		private int NormilizeMilestoneNumber(int currentMilestone)
		{
			const int milestoneSoThatSoAndSoShouldBeTheFirstMilestone = 1;
			return currentMilestone + milestoneSoThatSoAndSoShouldBeTheFirstMilestone;
		}

		private void UpdateCurrentMilestoneInStorage(int aceChallengeCurrentMilestone)
		{
			_aceChallengeProgressStorage.CurrentMilestone = aceChallengeCurrentMilestone;
		}

		private string GetCurrentMilestoneImageUrl()
		{
			var currentMilestone = _aceChallengeProgressStorage.CurrentMilestone;
			var milestoneAssetName = _aceChallengeProgressConfig.GetMilestoneAssetName(currentMilestone);
			
			// TryGetValue leaves imageUrl null when the name is missing; that case and empty or
			// whitespace values are logged as errors, and the value is returned unchanged.
			_aceChallengeProgressStorage.MilestoneUrls.TryGetValue(milestoneAssetName, out var imageUrl);
			if (string.IsNullOrWhiteSpace(imageUrl))
			{
				Log.Error($"Missing image {milestoneAssetName} for milestone {currentMilestone}");
			}

			return imageUrl;
		}
	}
}
