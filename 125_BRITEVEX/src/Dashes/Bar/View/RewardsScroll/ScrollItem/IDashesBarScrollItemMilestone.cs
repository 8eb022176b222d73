/*
 * Declares a scroll item's milestone view: points arrive as a string, progress as one of four
 * states, with long from, to and current values for the active one.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.RewardsScroll.ScrollItem
{
	public interface IDashesBarScrollItemMilestone : IPresenterView
	{
		void SetMilestonePoints(string points);
		void SetCompletedProgress();
		void SetActiveProgress(long from, long to, long current);
		void SetNotActiveProgress();
		void HideProgress();
		void SetDrawOrder(int order);
	}
}
