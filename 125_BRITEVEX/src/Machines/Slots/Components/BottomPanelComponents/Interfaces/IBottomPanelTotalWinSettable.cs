/*
 * Lets a component receive a total win amount as a double.
 */
namespace BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces
{
    public interface IBottomPanelTotalWinSettable
    {
        void SetTotalWin(double winAmount);
    }
}
