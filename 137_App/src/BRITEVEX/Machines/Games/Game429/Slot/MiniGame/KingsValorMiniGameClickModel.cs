// Stand-in: machine 429's own bonus mini-game is not in the tree; its click model is the plain one (the click state).
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game429.Slot.MiniGame
{
    public class KingsValorMiniGameClickModel : MiniGameClickModel
    {
        public KingsValorMiniGameClickModel(MiniGameClickState state) : base(state)
        {
        }
    }
}
