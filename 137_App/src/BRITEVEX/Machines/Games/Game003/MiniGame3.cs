// Stand-in: mini-game 003's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game003
{
    public class MiniGame3 : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
