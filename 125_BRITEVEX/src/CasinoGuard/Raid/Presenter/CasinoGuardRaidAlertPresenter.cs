/*
 * Presenter for the raid alert popup; its only action is closing the popup through its view.
 */
using BRITEVEX.CasinoGuard.Raid.Presenter.Interface;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Raid.Presenter
{
	public class CasinoGuardRaidAlertPresenter : PresenterBase<ICasinoGuardRaidAlertPopup>
	{
		public CasinoGuardRaidAlertPresenter(PresenterParameters parameters) : base(parameters)
		{
		}

		public void ClosePopup()
		{
			View.ClosePopup();
		}
	}
}
