/*
 * Builds the clan birthday banner, or none, for the clan banner lists. GetBanners runs a fixed
 * chain: feature flag, cached clan model, remote asset bundle, image URL, then presenter with
 * view. It returns an empty array as soon as any step fails or the stop token is cancelled, so
 * callers get either one ready presenter or nothing. The token is passed to the asset, URL and
 * presenter calls, and it is also checked between awaits.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using SF.Common.Logging;
using SF.Common.Time;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.Clans.API.Interfaces.Service;
using BRITEVEX.Clans.API.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using XLog;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Provider
{
  public class ClanBirthdayBannerProvider : IClanBannersProvider
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(ClanBirthdayBannerProvider));
    private readonly IDynamicAssetsService _dynamicAssetsService;
    private readonly IRemoteAssetsHandler _assetsHandler;
    private readonly IPresenterFactory _presenterFactory;
    private readonly IClansService _clansService;
    private readonly IDateTimeService _dateTimeService;
    private readonly IFeatureProvider _featureProvider;

    /// <summary>
    /// Starts with an empty handler so the event can be raised without a null check.
    /// </summary>
    public event Action BannersUpdated = delegate {};

    public ClanBirthdayBannerProvider(IDynamicAssetsService dynamicAssetsService,
      IRemoteAssetsHandler assetsHandler,
      IPresenterFactory presenterFactory,
      IClansService clansService,
      IDateTimeService dateTimeService,
      IFeatureProvider featureProvider)
    {
      _dynamicAssetsService = dynamicAssetsService;
      _assetsHandler = assetsHandler;
      _presenterFactory = presenterFactory;
      _clansService = clansService;
      _dateTimeService = dateTimeService;
      _featureProvider = featureProvider;
    }

    public async Task<IClanBannerPresenter[]> GetBanners(string clanId, CancellationToken stopToken)
    {
      if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanBirthdayBanner))
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      var clanModel = await GetClanModel(clanId, stopToken);
      // Cancellation is checked after every await, because the awaited call can complete after the
      // caller has stopped waiting.
      if (stopToken.IsCancellationRequested || clanModel.Equals(ClanModel.Empty))
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      var assetsLoaded = await _assetsHandler.RequestAndWait("clan_lobby_birthday_banner", stopToken);
      if (stopToken.IsCancellationRequested)
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      // A failed asset load is logged and yields no banner; a cancelled load returns quietly
      // above, without logging.
      if (!assetsLoaded)
      {
        Log.Error(LogCategory.Api | LogCategory.Feature, "Clans Lobby birthday banner assets weren't loaded.");
        return Array.Empty<IClanBannerPresenter>();
      }

      // Age counts calendar years only and ignores month and day. A clan created in December reads
      // as one year old in January of the next year. A clan created this year gives 0, which still
      // yields a banner.
      var years = _dateTimeService.UtcNow().Year - clanModel.CreationTsMs.ToDateTime().Year;
      var bannerModel = await CreateBirthdayBannerModel(years, clanModel.Name, stopToken);
      // Reference comparison works here because CreateBirthdayBannerModel returns the shared Empty
      // instance on failure.
      if (bannerModel == ClanBirthdayBannerModel.Empty || stopToken.IsCancellationRequested)
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      var bannerPresenter = await _presenterFactory.CreateWithViewWithParamAsync<ClanBirthdayBannerPresenter,
          ClanBirthdayBannerView, ClanBirthdayBannerModel>(bannerModel, stopToken);
      if (bannerPresenter == null || stopToken.IsCancellationRequested)
      {
        // A presenter that arrived after cancellation is not handed out, so its view content is
        // disposed here.
        bannerPresenter?.Content?.Dispose();
        return Array.Empty<IClanBannerPresenter>();
      }

      return new IClanBannerPresenter[]{bannerPresenter};
    }

    private async Task<string> GetBannerImageUrl(CancellationToken stopToken)
    {
      var bannerImageUrl = await _dynamicAssetsService.GetMediaUrlAssetWithCache("clan_lobby_banners",
        "BirthdayBannerImageUrl", stopToken);

      // A null or empty URL is logged and turned into an empty string, which
      // CreateBirthdayBannerModel treats as failure.
      if (string.IsNullOrEmpty(bannerImageUrl))
      {
        Log.Error("Clans: Assets service for Clans AssetsId = clan_lobby_banners assetName = BirthdayBannerImageUrl return null.");
        return string.Empty;
      }

      return bannerImageUrl;
    }

    private async Task<ClanModel> GetClanModel(string clanId, CancellationToken stopToken)
    {
      var clanModel = await _clansService.GetCachedClanModel(clanId);
      // An incorrect model is mapped to ClanModel.Empty, which GetBanners checks for.
      if (!clanModel.IsCorrect)
      {
        Log.Error("Can't create clan Birthday banner. Can't get clan model.");
        return ClanModel.Empty;
      }

      return clanModel;
    }

    private async Task<ClanBirthdayBannerModel> CreateBirthdayBannerModel(int birthdayYears, string clanName, CancellationToken stopToken)
    {
      var imageUrl = await GetBannerImageUrl(stopToken);
      if (string.IsNullOrEmpty(imageUrl) || stopToken.IsCancellationRequested)
      {
        return ClanBirthdayBannerModel.Empty;
      }

      return new ClanBirthdayBannerModel(imageUrl, clanName, birthdayYears);
    }

    public void Dispose()
    {
    }
  }
}
