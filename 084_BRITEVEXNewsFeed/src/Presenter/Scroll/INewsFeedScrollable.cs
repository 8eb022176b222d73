/*
 * Exposes a feed's table node and scroll offset, and a call that enables scroll controls.
 */
using Monosyne.Scene.V3.Widgets;
using Monosyne;

namespace BRITEVEX.NewsFeed.Presenter.Scroll
{
	public interface INewsFeedScrollable
	{
		TableNode TableNode { get; }
		Vector2D ContentOffset { get; }
		
		void EnableScrollControls();
	}
}
