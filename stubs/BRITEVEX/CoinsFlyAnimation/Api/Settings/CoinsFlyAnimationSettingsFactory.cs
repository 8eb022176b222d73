// Stand-in for the framework's coin fly animation settings (BRITEVEX.CoinsFlyAnimation.Api.Settings): where the coins
// of a win fly from (a point of the world), as a "BRITEVEX.Arena:Coins"/"StartCoinsAnimation" request carries it.
using Monosyne;

namespace BRITEVEX.CoinsFlyAnimation.Api.Settings
{
    public class CoinsFlyAnimationSettings
    {
        public Vector2D FromWorldPoint { get; set; }
    }

    public static class CoinsFlyAnimationSettingsFactory
    {
        /// <summary>The default animation, with the coins flying from the world point.</summary>
        public static CoinsFlyAnimationSettings DefaultFromWorldPoint(Vector2D worldPoint) => new CoinsFlyAnimationSettings { FromWorldPoint = worldPoint };

        /// <summary>The default animation, with the coins flying from the node (its origin in the world).</summary>
        public static CoinsFlyAnimationSettings DefaultFromNode(Monosyne.Scene.V3.AbstractNode node) =>
            DefaultFromWorldPoint(node.CalculateLocalToWorld(new Vector2D(0, 0)));
    }
}
