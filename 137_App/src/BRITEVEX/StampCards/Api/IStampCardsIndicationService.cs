using System.Threading.Tasks;

namespace BRITEVEX.StampCards.Api
{
    /// <summary>
    /// Whether a purchase now earns a stamp on the player's stamp card (the indication is on until it expires); the
    /// expiration read again from the server.
    /// </summary>
    public interface IStampCardsIndicationService
    {
        bool IsIndicationEnabled { get; }

        Task UpdateExpirationTime();
    }
}
