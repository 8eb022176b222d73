/*
 * Loads the remote assets the wild card needs in a fixed order: popups, then wild card assets,
 * then card assets. It returns false at the first group that does not load and skips the later
 * groups. Only the card request gets a timeout, which comes from dynamic config.
 */
using DynamicConfig;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.WildCard.Loading.Interactor
{
	internal class WildCardLoadingInteractor : IWildCardLoadingInteractor
	{
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IDynamicConfig _dynamicConfig;

		public WildCardLoadingInteractor(IRemoteAssetsHandler assetsHandler, IDynamicConfig dynamicConfig)
		{
			_assetsHandler = assetsHandler;
			_dynamicConfig = dynamicConfig;
		}

		public async Task<bool> LoadAssets(CancellationToken stopToken)
		{
			var popupsLoaded = await _assetsHandler.RequestAndWait("collectibles_popups", stopToken);

			if (!popupsLoaded)
			{
				return false;
			}

			var wildCardLoaded = await _assetsHandler.RequestAndWait("slotocardsv2_wildcard", stopToken);
			
			if (!wildCardLoaded)
			{
				return false;
			}
			
			// Read on every call, so a changed config value takes effect on the next load.
			var loadingTime = _dynamicConfig.Get<int>("collectibles:sloto_cards_assets_download_timeout");
			var cardAssetsLoaded = await _assetsHandler.RequestAndWait("slotocardsv2_card", stopToken, loadingTime);
			
			return cardAssetsLoaded;
		}
	}
}
