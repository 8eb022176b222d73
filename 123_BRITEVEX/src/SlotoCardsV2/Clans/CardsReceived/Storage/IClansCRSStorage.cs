/*
 * Read-only clans storage: the current clan logo and whether clan info is cached.
 */
namespace BRITEVEX.SlotoCardsV2.Clans.CardsReceived.Storage
{
    public interface IClansCRSStorage
    {
        string CurrentClanLogo { get; }
        bool IsClanInfoCached { get; }
    }
}
