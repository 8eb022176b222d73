/*
 * Wraps a click state that is set once in the constructor and only read afterwards.
 */
namespace BRITEVEX.MinigameCore.Dto
{
    public class MiniGameClickModel : IMiniGameClickModel
    {
        public MiniGameClickState State { get; private set; }

        public MiniGameClickModel(MiniGameClickState state)
        {
            State = state;
        }
    }
}
