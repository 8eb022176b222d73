/*
 * Wraps a start state set once in the constructor; bonus-game start data extends it.
 */
namespace BRITEVEX.MinigameCore.Dto
{
    public class MiniGameStartModel : IMiniGameStartModel
    {
        public MiniGameStartState State { get; private set; }

        public MiniGameStartModel(MiniGameStartState state)
        {
            State = state;
        }
    }
}
