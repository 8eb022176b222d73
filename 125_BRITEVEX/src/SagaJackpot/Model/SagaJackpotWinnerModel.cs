/*
 * Carries the name of a pool's last winner; Empty, with an empty name, stands for no winner to
 * report.
 */
namespace BRITEVEX.SagaJackpot.Model
{
    public class SagaJackpotWinnerModel
    {
        public static readonly SagaJackpotWinnerModel Empty = new SagaJackpotWinnerModel(string.Empty);

        public readonly string WinnerName;

        public SagaJackpotWinnerModel(string winnerName)
        {
            WinnerName = winnerName;
        }
    }
}
