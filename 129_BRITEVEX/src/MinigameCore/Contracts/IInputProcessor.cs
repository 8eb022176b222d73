using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.MinigameCore.Contracts
{
	/// <summary>
	/// Provide tools to handle user input on minigame.
	/// </summary>
    public interface IInputProcessor<TStartModel, TClickModel>
	    where TStartModel : IMiniGameStartModel
	    where TClickModel : IMiniGameClickModel
    {
		/// <summary>
		/// Wait for user thought.
		/// </summary>
		/// <param name="clickModel">Data from previous server response</param>
		/// <param name="token">Token for cancelling.</param>
		Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, TStartModel startModel, TClickModel clickModel, CancellationToken token);
    }
}
