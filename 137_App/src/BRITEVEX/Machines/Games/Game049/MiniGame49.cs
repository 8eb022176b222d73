// Stand-in: mini-game 049's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game049
{
    public class MiniGame49 : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
