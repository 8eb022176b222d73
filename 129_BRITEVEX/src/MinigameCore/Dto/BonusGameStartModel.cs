/*
 * Start data for bonus games, adding one activity flag per item; the multi-click processor
 * disables items flagged false.
 */
namespace BRITEVEX.MinigameCore.Dto
{
    public class BonusGameStartModel : MiniGameStartModel
    {
        public bool[] AllItemsActivityStates;
        public BonusGameStartModel(MiniGameStartState state, bool[] allItemsActivityStates = null) : base(state)
        {
            AllItemsActivityStates = allItemsActivityStates;
        }
    }
}
