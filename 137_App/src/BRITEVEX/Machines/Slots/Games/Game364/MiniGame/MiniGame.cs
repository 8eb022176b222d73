// Stand-in: mini-game 364's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Slots.Games.Game364.MiniGame
{
    public class MiniGame : Game012.MiniGame.MiniGame
    {
    }
}
