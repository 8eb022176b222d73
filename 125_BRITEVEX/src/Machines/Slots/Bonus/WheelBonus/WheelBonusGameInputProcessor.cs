/*
 * Returns the wheel's user input without waiting for the player. The task is completed with a
 * click at index 0 before either branch runs, so the cancellation callbacks that later try to set
 * -1 or 0 cannot change the result. In the finished state, a continuation disposes the token
 * registration. Otherwise the using block disposes the registration as soon as the method returns.
 */
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.Machines.Slots.Bonus.WheelBonus
{
	public class WheelBonusGameInputProcessor : IInputProcessor<WheelBonusGameStartModel, WheelBonusGameClickModel>
	{
		public virtual Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, WheelBonusGameStartModel startModel, WheelBonusGameClickModel clickModel,
			CancellationToken token)
		{
			var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
			taskCompletionSource.SetResult(new UserActionResult(0, UserActionType.Click));

			if (clickModel != null && clickModel.State == MiniGameClickState.Finished)
			{
				var cancellationTokenRegistration = token.Register(() =>
				{
					taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Click));
				});
				return taskCompletionSource.Task.ContinueWith(task =>
				{
					cancellationTokenRegistration.Dispose();
					return task.Result;
				});
			}

			using (token.Register(() =>
			{
				taskCompletionSource.TrySetResult(new UserActionResult(0, UserActionType.Click));
			}))
			{
				return taskCompletionSource.Task;
			}
		}
	}
}
