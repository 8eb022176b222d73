/*
 * Holds one coin's index and the face it shows before and after a pick, so a view can animate from
 * start to end.
 */
namespace BRITEVEX.SydneyBonus.BonusGameContainer.Models
{
    public class SydneyBonusCoin
    {
        public readonly int Id;
        public readonly SydneyBonusCoinState StartState;
        public readonly SydneyBonusCoinState EndState;

        public SydneyBonusCoin(int id, SydneyBonusCoinState startState, SydneyBonusCoinState endState)
        {
            Id = id;
            StartState = startState;
            EndState = endState;
        }
    }
}
