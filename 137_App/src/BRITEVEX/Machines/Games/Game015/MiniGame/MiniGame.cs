// Stand-in: mini-game 015's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game015.MiniGame
{
    public class MiniGame : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
