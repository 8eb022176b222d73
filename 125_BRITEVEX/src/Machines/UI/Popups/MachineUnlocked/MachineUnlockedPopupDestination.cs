namespace BRITEVEX.Machines.UI.Popups.MachineUnlocked
{
	/// <summary>
	/// Where the user goes after the unlock popup.
	/// </summary>
	public enum MachineUnlockedPopupDestination
	{
		PlayNow,
		BackToLobby
	}
}
