/*
 * Sets the shown balance. animate is true when the argument is left out.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IBottomBalanceBlock
	{
		void SetBalance(double amount, bool fractional, bool animate = true);
	}
}
