// Stand-in: mini-game 275's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Slots.Games.Game275.MiniGame
{
    public class MiniGame : Game012.MiniGame.MiniGame
    {
    }
}
