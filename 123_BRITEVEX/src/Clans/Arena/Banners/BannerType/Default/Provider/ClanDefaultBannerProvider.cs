/*
 * Builds the default clan banner when banners are requested. GetBanners first fetches the image
 * URL from the dynamic assets service, then waits for a remote asset group to load, then creates a
 * ClanDefaultBannerPresenter and its view through the presenter factory. Cancellation seen after
 * an await, a failed asset load or a null presenter each give an empty array, so callers get
 * either one banner or none. BannersUpdated is never raised in this class, and Dispose does
 * nothing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using XLog;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.Provider
{
	public class ClanDefaultBannerProvider: IClanBannersProvider
	{
		private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanDefaultBannerProvider));

		private readonly IDynamicAssetsService _dynamicAssetsService;
		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IPresenterFactory _presenterFactory;

		public event Action BannersUpdated = delegate {  };

		public ClanDefaultBannerProvider(
			IDynamicAssetsService dynamicAssetsService,
			IRemoteAssetsHandler assetsHandler,
			IPresenterFactory presenterFactory)
		{
			_dynamicAssetsService = dynamicAssetsService;
			_assetsHandler = assetsHandler;
			_presenterFactory = presenterFactory;
		}
		
		/// <summary>
		/// The clan id is not read, so the result does not depend on which clan asks.
		/// </summary>
		public async Task<IClanBannerPresenter[]> GetBanners(string clanId, CancellationToken stopToken)
		{
			var imageUrl = await GetDefaultBannerImageUrl(stopToken);

			if (stopToken.IsCancellationRequested)
			{
				return Array.Empty<IClanBannerPresenter>();
			}
			
			var assetsLoadingResult = await _assetsHandler.RequestAndWait("clan_lobby_image_banner", stopToken);

			if (stopToken.IsCancellationRequested)
			{
				return Array.Empty<IClanBannerPresenter>();
			}
			
			// A false load result is logged and gives no banner, even though the URL was already
			// fetched.
			if (!assetsLoadingResult)
			{
				Log.Error(LogCategory.Feature | LogCategory.Api, $"Clans Lobby image banner assets weren't loaded.");

				return Array.Empty<IClanBannerPresenter>();
			}
			
			var bannerPresenter = await _presenterFactory
				.CreateWithViewWithParamAsync<ClanDefaultBannerPresenter, ClanDefaultBannerView, ClanDefaultBannerModel>(new ClanDefaultBannerModel(imageUrl), stopToken);
			
			// Cancellation during creation can leave a built presenter; its view is disposed rather than returned.
			if (bannerPresenter == null || stopToken.IsCancellationRequested)
			{
				bannerPresenter?.Content?.Dispose();
				return Array.Empty<IClanBannerPresenter>();
			}
			
			return new IClanBannerPresenter[] { bannerPresenter };
		}
		
		private async Task<string> GetDefaultBannerImageUrl(CancellationToken stopToken)
		{
			var bannerImageUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache("clan_lobby_banners", "DefaultBannerImageUrl", stopToken);
			
			// A missing URL is logged but does not stop the banner: it is still built with an
			// empty URL, and the view then skips loading an image.
			if (string.IsNullOrEmpty(bannerImageUrl))
			{
				Log.Error(
					"Clans: Assets service for Clans AssetsId = clan_lobby_banners " +
					"assetName = DefaultBannerImageUrl return null.");
				
				return string.Empty;
			}

			return bannerImageUrl;
		}

		public void Dispose()
		{
		}
	}
}
