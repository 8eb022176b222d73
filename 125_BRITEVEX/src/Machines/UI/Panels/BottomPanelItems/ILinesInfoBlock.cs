/*
 * Lines display block: show it and set an int line count.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
	public interface ILinesInfoBlock
	{
		void Show();

		void SetLines(int count);
	}
}
