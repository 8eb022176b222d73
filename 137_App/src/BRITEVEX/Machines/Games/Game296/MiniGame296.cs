// Stand-in: mini-game 296's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game296
{
    public class MiniGame296 : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
