/*
 * Single async operation that shows a popup; callers can await its completion.
 */
namespace BRITEVEX.Machines.Games.Game448.Slot.MegaWin
{
    public interface ITimeCashSuperWinPaymentPagePopupController
    {
        System.Threading.Tasks.Task ShowPopup();
    }
}
