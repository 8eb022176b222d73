// Stand-in for the shared collectibles library's view of a card that can be asked of the clan (BRITEVEX.Shared.Collectibles.UI.Card.IAskedCardView).
namespace BRITEVEX.Shared.Collectibles.UI.Card
{
    public interface IAskedCardView
    {
        /// <summary>Shows the card's ask button as its view model's ask state now stands.</summary>
        void UpdateAskButton();
    }
}
