/*
 * Bet display block: show it and set a double bet.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface IBetInfoBlock
	{
		void Show();

		void SetBet(double value);
	}
}
