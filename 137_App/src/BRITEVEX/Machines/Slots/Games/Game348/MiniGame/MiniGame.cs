// Stand-in: mini-game 348's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Slots.Games.Game348.MiniGame
{
    public class MiniGame : Game012.MiniGame.MiniGame
    {
    }
}
