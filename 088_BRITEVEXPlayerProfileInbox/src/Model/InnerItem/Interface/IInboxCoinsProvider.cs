/*
 * Contract for items that expose a coin amount as a double.
 */
namespace BRITEVEX.PlayerProfile.Inbox.Model.InnerItem.Interface
{
    public interface IInboxCoinsProvider
    {
        double CoinsAmount { get; }
    }
}
