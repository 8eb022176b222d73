/*
 * Presenter for the default clan banner. It keeps the model, exposes the view's node as Content,
 * and takes feature id, priority and display time from ClanDefaultBannerSettings. The constructor
 * sends the model's background URL to the view at once, so View must be usable as soon as
 * base(parameters) returns.
 */
using Monosyne.Scene.V3;
using SF.Common.Utils;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Clans.API.ClanBanner.Presenter;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.Model;
using BRITEVEX.Clans.Arena.Banners.BannerType.Default.View;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Clans.Arena.Banners.BannerType.Default.Presenter
{
	public class ClanDefaultBannerPresenter : PresenterBase<IClanDefaultBannerView>, IClanDefaultBannerPresenter
	{
		private readonly ClanDefaultBannerModel _dataModel;

		public AbstractNode Content => View.Content;
		public IBannerModel DataModel => _dataModel;
		public string FeatureId => ClanDefaultBannerSettings.FeatureId;
		public int Priority => ClanDefaultBannerSettings.BannerPriority;
		public float DisplayingTimeMs => ClanDefaultBannerSettings.BannerDisplayTimeMs;

		public ClanDefaultBannerPresenter(PresenterParameters parameters, ClanDefaultBannerModel bannerModel) 
			: base(parameters)
		{
			_dataModel = bannerModel;
			
			SetBackground();
		}

		private void SetBackground()
		{
			View.SetBackgroundImageUrl(_dataModel.BackgroundImageUrl);
		}
	}
}
