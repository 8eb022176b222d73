/*
 * Declares a scroll item's premium slot: show or hide it, set one of four states, or play its
 * unlock animation.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
	public interface IDashesBarScrollItemPremium : IPresenterView
	{
		void ShowPremiumReward();
		void HidePremiumReward();
		void PremiumLocked();
		void PremiumCollected();
		void PremiumCollectAvailable();
		void PremiumNotReached();
		void PlayUnlockAnimation();
	}
}
