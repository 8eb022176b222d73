/*
 * Sets the total win text from a double amount with a fractional flag.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface ITotalWinInfoBlock
	{
		void SetTotalWin(double amount, bool fractional);
	}
}
