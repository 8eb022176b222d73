/*
 * Asynchronously yields a long gems amount for a given double minimum amount.
 */
using System.Threading.Tasks;

namespace BRITEVEX.PuzzleCardGame.Game.OutOfPicks.Service
{
    public interface IGemsOfferService
    {
        Task<long> GetOfferedGemsAmount(double minimumAmount);
    }
}
