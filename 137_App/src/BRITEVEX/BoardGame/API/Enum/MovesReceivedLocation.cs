namespace BRITEVEX.BoardGame.API.Enum
{
	/// <summary>
	/// Where a moves-received popup is shown: over the HUD, or on the board. A machine's side panel shows it in the
	/// screen's middle, over the machine's HUD.
	/// </summary>
	public enum MovesReceivedLocation
	{
		OnHud,
		InBoard,
		Middle = OnHud
	}
}
