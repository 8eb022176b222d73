/*
 * Applies dynamically loaded asset content to customizable views. Each method asks the injected
 * asset service for the requested assets, passes the number requested and the number loaded to the
 * caller's strategy, and hands the loaded content to every view only when the strategy returns
 * true and the token is not cancelled. The single-view and single-id overloads wrap their
 * arguments in one-element arrays and delegate to the Many variants, where all the behaviour
 * lives.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using JetBrains.Annotations;
using BRITEVEX.DynamicAssets.API;

namespace BRITEVEX.DynamicAssets.Command
{
	/// <summary>
	///     Service that used for managing customisation content
	/// </summary>
	[UsedImplicitly]
	public class DynamicAssetsCustomizationCommand : IDynamicAssetsCustomizationCommand
	{
		private readonly IDynamicAssetsService _dynamicAssetsService;

		public DynamicAssetsCustomizationCommand(IDynamicAssetsService assetsService)
		{
			_dynamicAssetsService = assetsService;
		}

		public Task<bool> CustomizeAsMedia(string assetId, string[] assets, ICustomizableViewItem view, Func<int, int, bool> strategy,
			CancellationToken token)
		{
			return CustomizeManyAsMedia(new[] {assetId}, assets, new[] {view}, strategy, token);
		}

		public Task<bool> CustomizeAsTexts(string assetId, string[] assets, ICustomizableViewItem view, Func<int, int, bool> strategy,
			CancellationToken token)
		{
			return CustomizeManyAsTexts(new[] {assetId}, assets, new[] {view}, strategy, token);
		}

		public async Task<bool> CustomizeManyAsMedia(string[] assetIds, string[] assets, ICustomizableViewItem[] views, Func<int, int, bool> strategy, CancellationToken token)
		{
			var loadedAssets = await _dynamicAssetsService.GetAssetsWithCache<Stream>(assetIds, assets, token);
			// The strategy decides success from (requested, loaded). For example, a strategy that
			// requires every asset turns 3 requested and 2 loaded into false, and the views are
			// left unchanged. The result is returned even when cancellation skipped the view
			// update.
			var result = strategy(assets.Length, loadedAssets.Count);
			if (result && !token.IsCancellationRequested)
			{
				foreach (var view in views)
				{
					view.HandleCustomGraphicAssets(loadedAssets);
				}
			}
			return result;
		}

		public async Task<bool> CustomizeManyAsTexts(string[] assetIds, string[] assets, ICustomizableViewItem[] views, Func<int, int, bool> strategy, CancellationToken token)
		{
			var loadedAssets = await _dynamicAssetsService.GetAssetsWithCache<string>(assetIds, assets, token);
			var result = strategy(assets.Length, loadedAssets.Count);
			if (result && !token.IsCancellationRequested)
			{
				foreach (var view in views)
				{
					view.HandleCustomTexts(loadedAssets);
				}
			}
			return result;
		}

		public async Task<bool> CustomizeManyAsMediaByPriority(string highPriorityAssetId, string lowPriorityAssetId, string[] assets, ICustomizableViewItem[] views, Func<int, int, bool> strategy, CancellationToken token)
		{
			var loadedHighPriorityAssets = await _dynamicAssetsService.GetMediaAssetsWithCache(highPriorityAssetId, assets, token);
			// Names already found in the high-priority pack are removed before the second lookup,
			// so each name is taken from at most one pack, and Except also drops duplicate names.
			// Example: for assets {a,b,c}, if the high pack yields a and c, only {b} is requested
			// from the low-priority pack.
			var restAssets = assets.ToList().Except(loadedHighPriorityAssets.Select(a => a.Key)).ToArray();
			var loadedLowPriorityAssets = await _dynamicAssetsService.GetMediaAssetsWithCache(lowPriorityAssetId, restAssets, token);
			var result = strategy(assets.Length, loadedHighPriorityAssets.Count + loadedLowPriorityAssets.Count);
			if (result && !token.IsCancellationRequested)
			{
				foreach (var view in views)
				{
					// High-priority content reaches each view before low-priority content.
					view.HandleCustomGraphicAssets(loadedHighPriorityAssets);
					view.HandleCustomGraphicAssets(loadedLowPriorityAssets);
				}
			}
			return result;
		}

		public Task<bool> CustomizeAsMediaByPriority(string highPriorityAssetId, string lowPriorityAssetId, string[] assets, ICustomizableViewItem view, Func<int, int, bool> strategy,
			CancellationToken token)
		{
			return CustomizeManyAsMediaByPriority(highPriorityAssetId, lowPriorityAssetId, assets, new[] { view }, strategy, token);
		}
	}
}
