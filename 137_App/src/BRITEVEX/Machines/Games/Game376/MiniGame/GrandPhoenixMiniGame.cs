// Stand-in: mini-game 376's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game376.MiniGame
{
    public class GrandPhoenixMiniGame : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
