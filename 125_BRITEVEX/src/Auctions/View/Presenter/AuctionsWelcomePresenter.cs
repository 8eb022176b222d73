/*
 * Records that the welcome screen was seen for the current auction run as soon as its view opens.
 * WithData must run before Opened fires, because OnPopupOpened reads AuctionRunId from the stored
 * model and throws on null.
 */
using BRITEVEX.Auctions.Api.Model;
using BRITEVEX.Auctions.Settings;
using BRITEVEX.Auctions.View.Popup.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Auctions.View.Presenter
{
	public class AuctionsWelcomePresenter : PresenterBase<IAuctionsWelcomeScreen>
	{
		private readonly IAuctionsSettings _auctionsSettings;
		private AuctionsInfoModel _auctionsInfo;

		public AuctionsWelcomePresenter(PresenterParameters parameters,
			IAuctionsSettings auctionsSettings) : base(parameters)
		{
			_auctionsSettings = auctionsSettings;
			View.Opened += OnPopupOpened;
		}

		public void WithData(AuctionsInfoModel auctionsInfo)
		{
			_auctionsInfo = auctionsInfo;
		}

		private void OnPopupOpened()
		{
			_auctionsSettings.MarkWelcomeScreenSeen(_auctionsInfo.AuctionRunId);
		}

		protected override void OnViewDispose()
		{
			View.Opened -= OnPopupOpened;
			base.OnViewDispose();
		}
	}
}
