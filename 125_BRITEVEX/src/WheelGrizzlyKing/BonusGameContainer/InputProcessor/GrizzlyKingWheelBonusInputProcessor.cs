/*
 * Turns one press of the spin button into a task that completes with choice 0, or with -1 if the
 * token is cancelled first. The button is enabled only while waiting. The continuation disposes
 * the token registration once either path has set the result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.BonusGame.Controller.Base;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.WheelGrizzlyKing.BonusGameContainer.Models;

namespace BRITEVEX.WheelGrizzlyKing.BonusGameContainer.InputProcessor
{
	public class GrizzlyKingWheelBonusInputProcessor : IInputProcessor<GrizzlyKingWheelStartModel, GrizzlyKingWheelClickModel>
	{
		public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, GrizzlyKingWheelStartModel bonusStartModel, GrizzlyKingWheelClickModel bonusClickModel, CancellationToken token)
		{
			TaskCompletionSource<UserActionResult> userInputTaskSource = new TaskCompletionSource<UserActionResult>();
			ButtonNode button = resourceProvider.GetObjectById<ButtonNode>("spin_btn_0");
			// Set to null first so the delegate can refer to itself and unsubscribe on the first
			// click, which ignores repeated presses.
			Action subscribeAction = null;
			subscribeAction = delegate
			{
				button.Clicked -= subscribeAction;
				button.Disabled = true;
				userInputTaskSource.TrySetResult(new UserActionResult(0));
			};
			button.Clicked += subscribeAction;
			// The button is enabled only after the handler is attached, so no click is missed.
			button.Disabled = false;
			CancellationTokenRegistration tokenRegistration = token.Register(delegate
			{
				// Cancellation completes with choice -1; a click always gives choice 0. Whichever comes
				// second leaves the result as it is. The handler is detached and the button disabled.
				button.Clicked -= subscribeAction;
				button.Disabled = true;
				userInputTaskSource.TrySetResult(new UserActionResult(-1));
			});
			return userInputTaskSource.Task.ContinueWith(delegate(Task<UserActionResult> task)
			{
				tokenRegistration.Dispose();
				return task.Result;
			});
		}
	}
}
