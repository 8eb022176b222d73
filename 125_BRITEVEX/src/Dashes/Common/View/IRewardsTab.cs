/*
 * Reports whether the rewards tab is current and shows or hides its highlight.
 */
namespace BRITEVEX.Dashes.Common.View
{
	public interface IRewardsTab
	{
		bool IsOnRewardsTab { get; }
		void ShowRewardsTabHighlight();
		void HideRewardsTabHighlight();
	}
}
