// Stand-in: mini-game 391's own classes are not in the tree; the plain one of its kind.
namespace BRITEVEX.Machines.Games.Game391.MiniGame
{
    public class PandaBonusGame : Slots.Games.Game012.MiniGame.MiniGame
    {
    }
}
