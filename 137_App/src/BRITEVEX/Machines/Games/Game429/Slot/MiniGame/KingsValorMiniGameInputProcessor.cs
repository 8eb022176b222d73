// Stand-in: machine 429's own bonus mini-game is not in the tree; the plain one-click input (a tap on an item).
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.Machines.Games.Game429.Slot.MiniGame
{
    public class KingsValorMiniGameInputProcessor : MiniGameOneClickInputProcessor<KingsValorMiniGameStartModel, KingsValorMiniGameClickModel>
    {
    }
}
