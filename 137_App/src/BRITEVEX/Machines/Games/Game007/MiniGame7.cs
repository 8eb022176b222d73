// Stand-in: mini-game 007's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game007
{
    public class MiniGame7 : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
