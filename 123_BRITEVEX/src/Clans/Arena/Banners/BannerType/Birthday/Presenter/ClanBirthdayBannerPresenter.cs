/*
 * Presenter for one birthday banner. It keeps the model it was created with, and its constructor
 * pushes the image URL, clan name and years into the view, so the banner is filled before anyone
 * shows it. Feature id, priority and display time come from the shared settings, with the display
 * time converted to a float.
 */
using Monosyne.Scene.V3;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.View;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Birthday.Presenter
{
  public class ClanBirthdayBannerPresenter : PresenterBase<IClanBirthdayBannerView>, IClanBirthdayBannerPresenter
  {
    private readonly ClanBirthdayBannerModel _dataModel;

    public AbstractNode Content => View.Content;
    public IBannerModel DataModel => _dataModel;
    public string FeatureId => ClanBirthdayBannerSettings.FeatureId;
    public int Priority => ClanBirthdayBannerSettings.BannerPriority;
    public float DisplayingTimeMs => ClanBirthdayBannerSettings.BannerDisplayTimeMs;
    
    public ClanBirthdayBannerPresenter(PresenterParameters parameters, ClanBirthdayBannerModel bannerModel) : base(parameters)
    {
      _dataModel = bannerModel;
      SetBannerData(bannerModel);
    }

    private void SetBannerData(ClanBirthdayBannerModel bannerModel)
    {
      View.SetBackgroundImageUrl(bannerModel.BackgroundImageUrl);
      View.SetClanName(bannerModel.ClanName);
      View.SetBirthdayYears(bannerModel.BirthdayYears);
    }
  }
}
