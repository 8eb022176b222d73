/*
 * Choices an intro popup can return: play now, connect, or show info.
 */
namespace BRITEVEX.Machines.Tournamania.View
{
	public enum IntroPopupResult
	{
		PlayNow,
		ConnectToFacebook,
		ShowInfo
	}
}
