/*
 * Plain data for one combination: its id, the ids of features matched so far, the summed reward
 * multiplier and whether it is complete.
 */
namespace BRITEVEX.BastilleBonus.BonusGameContainer.Models
{
    public class BastilleBonusCombination
    {
        public int Id;
        public int[] MatchedFeatures;
        public int Multiplier;
        public bool IsComplete;
        public BastilleBonusCombination(int id, int[] matchedFeatures, int multiplier, bool isComplete)
        {
            Id = id;
            MatchedFeatures = matchedFeatures;
            Multiplier = multiplier;
            IsComplete = isComplete;
        }
   
    }
}
