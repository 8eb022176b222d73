/*
 * Tooltip shown with a double value and hidden with Hide.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IMaxBetTooltip
	{
		void Show(double value);

		void Hide();
	}
}
