/*
 * Immutable holder that carries an auctions widget presenter together with a time-challenge
 * progress model.
 */
using BRITEVEX.Auctions.View.Presenter;
using BRITEVEX.TimeChallenges.API.Model;

namespace BRITEVEX.Auctions.Controller
{
	public class Parameters
	{
		public readonly AuctionsWidgetPresenter Presenter;
		public readonly TimeChallengeInfoModel ProgressModel;

		public Parameters(AuctionsWidgetPresenter presenter, TimeChallengeInfoModel progressModel)
		{
			Presenter = presenter;
			ProgressModel = progressModel;
		}
	}
}
