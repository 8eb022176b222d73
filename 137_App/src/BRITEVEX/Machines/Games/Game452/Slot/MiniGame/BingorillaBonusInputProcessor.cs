// Stand-in: machine 452's own bonus mini-game is not in the tree; the plain one-click input (a tap on an item).
using BRITEVEX.MinigameCore.Implementation;

namespace BRITEVEX.Machines.Games.Game452.Slot.MiniGame
{
    public class BingorillaBonusInputProcessor : MiniGameOneClickInputProcessor<BingorillaBonusStartModel, BingorillaBonusClickModel>
    {
    }
}
