// Stand-in: mini-game 011's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game011
{
    public class MiniGame11 : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
