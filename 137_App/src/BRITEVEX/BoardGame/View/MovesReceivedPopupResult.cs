namespace BRITEVEX.BoardGame.View
{
	/// <summary>
	/// What the player did on the moves-received popup, and whether they still want to see every such popup (the
	/// popup's check box).
	/// </summary>
	public class MovesReceivedPopupResult
	{
		public enum ResultAction
		{
			Close,
			Later,
			OpenBoard
		}

		public ResultAction Action { get; }

		public bool NeedShowAllMovesPopups { get; }

		public MovesReceivedPopupResult(ResultAction action, bool needShowAllMovesPopups)
		{
			Action = action;
			NeedShowAllMovesPopups = needShowAllMovesPopups;
		}

		public static MovesReceivedPopupResult CloseResult(bool needShowAllMovesPopups) =>
			new MovesReceivedPopupResult(ResultAction.Close, needShowAllMovesPopups);
	}
}
