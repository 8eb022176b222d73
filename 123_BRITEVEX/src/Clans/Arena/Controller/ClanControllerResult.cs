/*
 * Lists the outcomes a clan controller can report; Unknown comes first and so is the enum's
 * default zero value.
 */
namespace BRITEVEX.Clans.Arena.Controller
{
	public enum ClanControllerResult
	{
		Unknown,
		None,
		Closed,
		Created,
		Left,
		Joined,
		QuickJoined,
		RequestedToFind,
		RequestedToQuickJoin,
		Error,
		BackToPreviousScreen,
		ProfileChanged,
		NoClansForJoin
	}
}
