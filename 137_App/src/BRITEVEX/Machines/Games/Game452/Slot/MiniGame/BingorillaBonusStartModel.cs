// Stand-in: machine 452's own bonus mini-game is not in the tree; its start model is the plain one (the start state).
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game452.Slot.MiniGame
{
    public class BingorillaBonusStartModel : MiniGameStartModel
    {
        public BingorillaBonusStartModel(MiniGameStartState state) : base(state)
        {
        }
    }
}
