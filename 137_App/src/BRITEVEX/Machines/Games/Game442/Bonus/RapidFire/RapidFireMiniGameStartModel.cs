// Stand-in: machine 442's own rapid-fire bonus is not in the tree; its start model is the plain one (the start state).
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Games.Game442.Bonus.RapidFire
{
    public class RapidFireMiniGameStartModel : MiniGameStartModel
    {
        public RapidFireMiniGameStartModel(MiniGameStartState state) : base(state)
        {
        }
    }
}
