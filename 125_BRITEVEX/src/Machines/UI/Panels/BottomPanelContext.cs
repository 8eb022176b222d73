/*
 * Groups the win label, win value and total bet nodes with a win-label status string.
 */
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.UI.Panels
{
    internal sealed class BottomPanelContext
    {
        public ControlNode WinLabel;
        public ControlNode WinValue;
        public string WinLabelStatus;
        public BitmapTextNode WinValueWinValueTxt;
        public BitmapTextNode TotalBetValueTxt;
    }
}
