/*
 * Declares a scroll item's free reward slot: show or hide it, and set it collected,
 * collect-available or not reached.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
	public interface IDashesBarScrollItemRegular : IPresenterView
	{
		void ShowFreeReward();
		void HideFreeReward();
		void RegularCollected();
		void RegularCollectAvailable();
		void RegularNotReached();
	}
}
