/*
 * Answers the input request at once with an already completed task holding a MouseClick result at
 * index 0, so nothing waits; the resource provider, both models and the cancellation token are not
 * read.
 */
using System.Threading;
using System.Threading.Tasks;

using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.SellCommission.BonusGameContainer.Models;

namespace BRITEVEX.SellCommission.BonusGameContainer
{
	public class SellCommissionBonusInputProcessor : IInputProcessor<MiniGameStartModel, SellCommissionBonusClickModel>
	{
		public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, MiniGameStartModel startModel, SellCommissionBonusClickModel clickModel, CancellationToken token)
		{
			TaskCompletionSource<UserActionResult> tcs = new TaskCompletionSource<UserActionResult>();

			tcs.SetResult(new UserActionResult(0, UserActionType.MouseClick));

			return tcs.Task;
		}	
	}
}
