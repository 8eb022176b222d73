/*
 * Builds clan lobby tournament banner presenters for a clan. GetBanners must run on the main
 * thread and returns nothing when the tournaments feature id is off. Otherwise it asks
 * IClanTournamentBannerModelProvider for models, loads the banner scene assets by tag, and creates
 * one presenter with its view per model through the presenter factory. A cancelled token, missing
 * models or unloaded assets each give an empty array, and a cancellation mid-loop never returns a
 * partial set.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Src.Utils;
using SF.Common.Logging;
using SF.Common.Utils;
using BRITEVEX.Clans.API.ClanBanner.Constants;
using BRITEVEX.Clans.API.ClanBanner.Model.View;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.API.ClanBanner.Provider;
using BRITEVEX.ClansTournaments.ClanBanner.Presenter;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;

namespace BRITEVEX.ClansTournaments.ClanBanner.Provider
{
  public class ClanTournamentBannersProvider : IClanBannersProvider, IDisposable
  {
    private readonly RemoteResourcesExtensions.Assets.IRemoteAssetsHandler _assetsHandler;
    private readonly Presenters.Presenter.IPresenterFactory _presenterFactory;
    private readonly IFeatureProvider _featureProvider;
    private readonly IClanTournamentBannerModelProvider _clanTournamentBannerModelProvider;
    private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(ClanTournamentBannersProvider));
    /// <summary>
    /// Initialised to an empty lambda, so raising the event needs no null check.
    /// </summary>
    public event Action BannersUpdated = () => { };

    public ClanTournamentBannersProvider
    (
      RemoteResourcesExtensions.Assets.IRemoteAssetsHandler assetsHandler,
      Presenters.Presenter.IPresenterFactory presenterFactory,
      IFeatureProvider featureProvider,
      IClanTournamentBannerModelProvider clanTournamentBannerModelProvider
    )
    {
      _assetsHandler = assetsHandler;
      _presenterFactory = presenterFactory;
      _featureProvider = featureProvider;
      _clanTournamentBannerModelProvider = clanTournamentBannerModelProvider;
    }

    /// <summary>
    /// Cancellation is checked after each await and answered with an empty array instead of an
    /// exception.
    /// </summary>
    public async Task<IClanBannerPresenter[]> GetBanners(string clanId, CancellationToken stopToken)
    {
      Guard.EnsureThread(Guard.ThreadType.Main);

      // Only the string feature id is checked here, not the segment check that
      // ClansTournamentsFeatureVerificator also applies.
      if (!_featureProvider.IsFeatureIdEnabled(GameFeatureString.ClanTournaments))
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      Model.ClanTournamentBannerModel[] bannerModels = await _clanTournamentBannerModelProvider.Provide(clanId, stopToken);
      if (stopToken.IsCancellationRequested)
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      // A null or empty model array is logged and gives no banners, so the asset request is
      // skipped.
      if (bannerModels.IsNullOrEmpty())
      {
        Log.Info("ClanTournamentBannerModelProvider: Can't create clan Tournament banners. BannerModels IsNullOrEmpty.");
        return Array.Empty<IClanBannerPresenter>();
      }

      IClanBannerPresenter[] presenters = await CreateBannerPresenters(bannerModels, stopToken);
      if (stopToken.IsCancellationRequested)
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      return presenters;
    }

    private async Task<IClanBannerPresenter[]> CreateBannerPresenters(Model.ClanTournamentBannerModel[] bannerModels, CancellationToken stopToken)
    {
      // The banner scene assets are requested before any presenter is created, so that each view
      // has its assets when it is built.
      bool isLoaded = await _assetsHandler.RequestAndWait(BannerSceneAssetsTag.ClanLobbyTournamentBanner, stopToken);

      if (stopToken.IsCancellationRequested)
      {
        return Array.Empty<IClanBannerPresenter>();
      }

      // A false load result is logged as an error and gives no presenters.
      if (!isLoaded)
      {
        Log.Error(LogCategory.Feature | LogCategory.Api,
          "ClanTournamentBannerModelProvider: Clans Lobby Tournament banner assets weren't loaded.");

        return Array.Empty<IClanBannerPresenter>();
      }

      var tournamentBannerPresenters = new System.Collections.Generic.List<IClanBannerPresenter>();
      foreach (Model.ClanTournamentBannerModel bannerModel in bannerModels)
      {
        ClanTournamentBannerPresenter presenter =
          await _presenterFactory.CreateWithViewWithParamAsync<ClanTournamentBannerPresenter, View.ClanTournamentBannerView,
            Model.ClanTournamentBannerModel>(bannerModel, stopToken);

        // On cancellation mid-loop, the Content of every presenter built so far and of the one
        // just returned is disposed, and an empty array is returned; for example, cancelling while
        // the third of three is created disposes all three.
        if (stopToken.IsCancellationRequested)
        {
          tournamentBannerPresenters.Each(
            banner =>
            {
              banner?.Content?.Dispose();
            });
          presenter?.Content?.Dispose();

          return Array.Empty<IClanBannerPresenter>();
        }

        // Null presenters are skipped, so the result can be shorter than the model array.
        if (presenter != null)
        {
          tournamentBannerPresenters.Add(presenter);
        }
      }

      return tournamentBannerPresenters.ToArray();
    }

    public void Dispose()
    {
    }
  }
}
