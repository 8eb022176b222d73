/*
 * Waits for the player to release the close button and reports it as a click with index 0. If the
 * token is cancelled first, the handler is unsubscribed and the task completes with index -1
 * instead of being cancelled. TrySetResult lets whichever comes first win, and the later one is
 * ignored.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.BonusGameContainer.InputProcessor
{
	using AnimationBuilder.Contracts.ResourceProvider;
	using BonusGameContainer.Models;
	using Monosyne.Events;
	using Monosyne.Ext;
	using Monosyne.Scene.V3.Widgets;
	using MinigameCore.Contracts;
	using MinigameCore.Dto;

	using System.Threading;
	using System.Threading.Tasks;

	public class CubsAndJoeysFtueBonusInputProcessor : IInputProcessor<CubsAndJoeysFtueBonusStartModel, MiniGameClickModel>
	{
		private WidgetNode _button;
		private TaskCompletionSource<UserActionResult> _taskCompletionSource;

		public Task<UserActionResult> WaitForUserInput(
			IResourceProvider resourceProvider,
			CubsAndJoeysFtueBonusStartModel bonusStartModel,
			MiniGameClickModel bonusClickModel, CancellationToken token
		) {
			_taskCompletionSource = new TaskCompletionSource<UserActionResult>();

			_button = resourceProvider.GetObjectById<WidgetNode>(CubsAndJoeysFtueBonusConstants.ButtonId);
			_button.TouchEvent += OnTouchEvent;

			// The local copy lets the cancel callback unsubscribe from this call's button even if
			// a later call replaces the field.
			var button = _button;
			var cancellationHandler = token.Register(() => {
				button.TouchEvent -= OnTouchEvent;
				_taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.Click));
			});

			return _taskCompletionSource.Task.ContinueWith(task => {
				// Disposing the registration after completion keeps a later cancellation from
				// running the callback.
				cancellationHandler.Dispose();
				return task.Result;
			});
		}

		private void OnTouchEvent(WidgetNode selectedButton, AbstractTouchEvent touchEvent) {
			if (touchEvent is UpEvent) {
				_button.TouchEvent -= OnTouchEvent;
				_button.PostStateMachineEvent("down");
				_taskCompletionSource.TrySetResult(new UserActionResult(0, UserActionType.Click));
			}
		}
	}
}
