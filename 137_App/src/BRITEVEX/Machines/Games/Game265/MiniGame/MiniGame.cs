// Stand-in: mini-game 265's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game265.MiniGame
{
    public class MiniGame : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
