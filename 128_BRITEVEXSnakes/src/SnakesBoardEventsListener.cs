/*
 * Implements the board events listener with handlers that all do nothing, so every board event
 * sent to it is ignored.
 */
using BRITEVEX.BoardGame;

namespace BRITEVEX.Snakes
{
    public class SnakesBoardEventsListener : IBoardEventsListener
    {
        #region IBoardEventsListener
        public void OnErrorHappened(string error) {}

        public void OnInfoButtonClicked() {}

        public void OnCloseButtonClicked() {}

        public void OnProgressionButtonClicked() {}

        public void OnBoardOpened() {}
        #endregion
    }
}
