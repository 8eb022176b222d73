/*
 * Contract for checking trophy tutorial availability and finishing it asynchronously.
 */
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Trophies.Common.Service
{
    public interface ITrophiesTutorialService
    {
        Task<bool> IsTutorialAvailable();

        Task<Unit> Finish();
    }
}
