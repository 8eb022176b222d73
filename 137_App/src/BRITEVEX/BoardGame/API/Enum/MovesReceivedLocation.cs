namespace BRITEVEX.BoardGame.API.Enum
{
	/// <summary>
	/// Where a moves-received popup is shown: over the HUD, on the board, or in the screen's middle.
	/// </summary>
	public enum MovesReceivedLocation
	{
		OnHud,
		InBoard,
		Middle
	}
}
