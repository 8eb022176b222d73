/*
 * Immutable carrier for a jackpot winner's display name, where Empty (an empty name) means there
 * is no winner to show.
 */
namespace BRITEVEX.AdventuresJackpot.Model
{
    public class AdventuresJackpotWinnerModel 
    {
        public AdventuresJackpotWinnerModel(string winnerName)
        {
            WinnerName = winnerName;
        }
        
        public readonly string WinnerName;
        
        public static readonly AdventuresJackpotWinnerModel Empty = new AdventuresJackpotWinnerModel(string.Empty);
    }
}
