// Stand-in: machine 429's own bonus mini-game is not in the tree; its start model is the plain one (the start state).
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game429.Slot.MiniGame
{
    public class KingsValorMiniGameStartModel : MiniGameStartModel
    {
        public KingsValorMiniGameStartModel(MiniGameStartState state) : base(state)
        {
        }
    }
}
