using System.Threading.Tasks;

namespace BRITEVEX.SlotoCards.API.API
{
    /// <summary>
    /// The collectible cards' server calls other features make: gives the cards (their ids) to a friend (the receiver's
    /// social id).
    /// </summary>
    public interface ICollectiblesApi
    {
        Task GiftCard(string receiverId, int[] cardIds);
    }
}
