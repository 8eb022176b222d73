/*
 * Callbacks a board raises for errors, button clicks and when it opens.
 */
namespace BRITEVEX.BoardGame
{
	public interface IBoardEventsListener
	{
		void OnErrorHappened(string error);
		void OnInfoButtonClicked();
		void OnCloseButtonClicked();
		void OnProgressionButtonClicked();
		void OnBoardOpened();
	}
}
