/*
 * Coin image sizes; Small is 0, Medium 1, Big 2.
 */
namespace BRITEVEX.StampCards.View.Reward
{
    public enum StampCardsCoinsImageSize
    {
        Small,
        Medium,
        Big
    }
}
