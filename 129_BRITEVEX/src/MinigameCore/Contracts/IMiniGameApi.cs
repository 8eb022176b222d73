/*
 * Asynchronous mini-game requests: start, and an action carrying the user's integer choice.
 */
using System.Threading.Tasks;

namespace BRITEVEX.MinigameCore.Contracts
{
    public interface IMiniGameApi<TStartResponse, TClickResponse> 
    {
		Task<TStartResponse> StartMiniGameRequest();

	    Task<TClickResponse> MiniGameActionRequest(int userChoice);
    }
}
