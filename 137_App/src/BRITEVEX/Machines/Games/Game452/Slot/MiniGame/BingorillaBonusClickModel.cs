// Stand-in: machine 452's own bonus mini-game is not in the tree; its click model is the plain one (the click state).
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game452.Slot.MiniGame
{
    public class BingorillaBonusClickModel : MiniGameClickModel
    {
        public BingorillaBonusClickModel(MiniGameClickState state) : base(state)
        {
        }
    }
}
