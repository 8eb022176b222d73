/*
 * Contract for items that expose a card amount and an int array of cards.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface
{
    public interface IInboxCardsProvider
    {
        int CardsAmount { get; }
        int [] Cards { get; }
    }
}
