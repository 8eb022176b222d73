/*
 * Sets the total bet text from a double value with a fractional flag.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface ITotalBetInfoBlock
	{
		void SetTotalBetInfoText(double value, bool fractional);
	}
}
