// Stand-in: machine 442's own rapid-fire bonus is not in the tree; its click model is the plain one (the click state).
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game442.Bonus.RapidFire
{
    public class RapidFireMiniGameClickModel : MiniGameClickModel
    {
        public RapidFireMiniGameClickModel(MiniGameClickState state) : base(state)
        {
        }
    }
}
