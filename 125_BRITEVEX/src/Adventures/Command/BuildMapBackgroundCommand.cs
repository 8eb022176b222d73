/*
 * Builds the adventures map background from the URL stored under the "background" entry of the
 * given asset key. The URL is loaded into a SplittedWebImageNode sized to the holder, and the node
 * is wrapped in an AdventuresBackgroundModel. Cancellation, a missing URL or a failed load each
 * return AdventuresBackgroundModel.Empty instead, so callers test for Empty and not for null.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI.Controls;
using BRITEVEX.Adventures.Model;
using BRITEVEX.DynamicAssets.API;
using SF.Common.Network;

namespace BRITEVEX.Adventures.Command
{
	public class BuildMapBackgroundCommand
	{
		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly Game _game;
		private readonly WebImageLoader _webImageLoader;

		public BuildMapBackgroundCommand(IDynamicAssetsService dynamicAssetsService, Game game, WebImageLoader webImageLoader)
		{
			_dynamicAssetsService = dynamicAssetsService;
			_game = game;
			_webImageLoader = webImageLoader;
		}

		public async Task<AdventuresBackgroundModel> Execute(string assetKey, Size holderSize, TimeSpan httpImageTimeOut, CancellationToken stopToken)
		{
			var assetUrl = await _dynamicAssetsService.GetAssetWithCache<string>(new[] { assetKey }, "background", stopToken);

			if (stopToken.IsCancellationRequested || assetUrl == null)
			{
				return AdventuresBackgroundModel.Empty;
			}

			var backgroundImage = new SplittedWebImageNode(SplitDirection.Left, _game, _webImageLoader);
			backgroundImage.SetHttpTimeOut(httpImageTimeOut);

			var result = await backgroundImage.LoadImage(assetUrl, holderSize, stopToken);
			if (stopToken.IsCancellationRequested || !result)
			{
				// The node belongs to this method until it is handed over, so a failed or
				// cancelled load disposes it here. On success the returned model holds it.
				backgroundImage.Dispose();
				return AdventuresBackgroundModel.Empty;
			}

			return new AdventuresBackgroundModel(backgroundImage);
		}
	}
}
