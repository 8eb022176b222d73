/*
 * Lists sync kinds; Unknown is 0, so a default DashesSyncType is Unknown.
 */
namespace BRITEVEX.Dashes.Common.Sync
{
	public enum DashesSyncType
	{
		Unknown,
		SpinInMachine,
		WidgetAnimation,
		StateUpdate,
		Collect
	}
}
