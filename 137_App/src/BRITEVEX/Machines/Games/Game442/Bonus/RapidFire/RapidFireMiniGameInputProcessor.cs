// Stand-in: machine 442's own rapid-fire bonus is not in the tree; the plain one-click input (a tap on an item).
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.Machines.Games.Game442.Bonus.RapidFire
{
    public class RapidFireMiniGameInputProcessor : MiniGameOneClickInputProcessor<RapidFireMiniGameStartModel, RapidFireMiniGameClickModel>
    {
    }
}
