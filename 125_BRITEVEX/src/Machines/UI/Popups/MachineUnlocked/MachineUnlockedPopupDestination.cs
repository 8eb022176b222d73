namespace BRITEVEX.Machines.UI.Popups.MachineUnlocked
{
	/// <summary>
	/// Where the user goes after the unlock popup.
	/// </summary>
	public enum MachineUnlockedPopupDestination
	{
		PlayNow,
		BackToLobby,
		// The names the popup's controller and view give them.
		Machine1 = PlayNow,
		GoToLobby = BackToLobby
	}
}
