/*
 * Multiplier display block: show it and set an int multiplier.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IMultiplierInfoBlock
	{
		void Show();

		void SetMultiplier(int value);
	}
}
