/*
 * Internal coins display contract: show it and set a double value.
 */
namespace BRITEVEX.Machines.UI.Panels.BottomPanelItems
{
    interface ICoinsInfoBlock
    {
        void Show();

        void SetCoins(double value);
    }
}
