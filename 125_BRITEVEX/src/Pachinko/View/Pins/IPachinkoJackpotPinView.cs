/*
 * The jackpot pin adds ball amounts, a current-to-new amount update and visibility to
 * IProgressPinView.
 */
namespace BRITEVEX.Pachinko.View.Pins
{
    public interface IPachinkoJackpotPinView : IProgressPinView
    {
        void SetBallsAmount(int amount);
        void UpdateAmount(int currentAmount, int newAmount);
        void Hide();
        void Show();
    }
}
