/*
 * Receives the average total bet as a double.
 */
namespace BRITEVEX.PetBook.Controllers
{
    public interface IAverageTotalBetController
    {
        void SetAverageTotalBet(double averageTotalBet);
    }
}
