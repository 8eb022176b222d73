/*
 * Presents one tournament banner. The constructor pushes the model's background image, title, rank
 * and clan logo into the view once. The properties then expose the view's content, the model, the
 * feature id and the display time to the banner system, and Priority is recomputed from the time
 * left until expiry on each read.
 */
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Time;
using BRITEVEX.ClansTournaments.ClanBanner.Model;
using BRITEVEX.ClansTournaments.ClanBanner.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.ClansTournaments.ClanBanner.Presenter
{
  public class ClanTournamentBannerPresenter : PresenterBase<View.IClanTournamentBannerView>, IClanTournamentBannerPresenter
  {
    private readonly ClanTournamentBannerModel _dataModel;
    private readonly IDateTimeService _dateTimeService;

    public ClanTournamentBannerPresenter(PresenterParameters parameters, ClanTournamentBannerModel tournamentBannerModel,
      IDateTimeService dateTimeService) : base(parameters)
    {

      _dataModel = tournamentBannerModel;
      _dateTimeService = dateTimeService;

      // This is the only SetBannerData call, so model fields changed after construction do not
      // reach the view.
      SetBannerData(tournamentBannerModel);
    }

    private void SetBannerData(ClanTournamentBannerModel bannerModel)
    {
      View.SetBackgroundImageUrl(bannerModel.BannerImageUrl);
      View.SetTitleText(bannerModel.Title);
      View.SetRank(bannerModel.Rank);
      View.SetClanLogoImageUrl(bannerModel.ClanLogoImageUrl);
    }

    public AbstractNode Content => View.Content;
    public InApp.API.Model.IBannerModel DataModel => _dataModel;
    public string FeatureId => ClanTournamentBannerSettings.FeatureId;
    /// <summary>
    /// Remaining seconds are expiry minus current UTC time on each read; for example, expiry 30 s
    /// ahead gives 30 and priority 2, while an expired banner gives a negative value and priority
    /// 4.
    /// </summary>
    public int Priority => ClanTournamentBannerSettings.GetBannerPriority((_dataModel.ExpirationTimestampMs.ToDateTime() - _dateTimeService.UtcNow()).TotalSeconds);
    public float DisplayingTimeMs => ClanTournamentBannerSettings.BannerDisplayTimeMs;
  }
}
