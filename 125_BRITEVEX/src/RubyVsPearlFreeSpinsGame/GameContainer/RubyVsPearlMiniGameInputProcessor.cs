/*
 * Waits for the player to touch the "ckx_btn" check box under the "game" node, or completes at
 * once when it is already checked. Completion goes through a TaskCompletionSource field that
 * OnTouch and the cancellation callback both set with TrySetResult, so whichever runs first
 * decides the result.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI.ModelView;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.RubyVsPearlFreeSpinsGame.GameContainer
{
	public class RubyVsPearlMiniGameInputProcessor<TStartModel, TClickModel> : IInputProcessor<TStartModel, TClickModel> where TStartModel : MiniGameStartModel where TClickModel : MiniGameClickModel
	{
		private TaskCompletionSource<UserActionResult> _taskCompletionSource;

		public virtual async Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, TStartModel startModel, TClickModel clickModel, CancellationToken token)
		{
			CheckBoxNode autoplayCheckBox = resourceProvider.GetObjectById<Monosyne.Scene.V3.AbstractNode>("game").BfSearch<CheckBoxNode>("ckx_btn");
			_taskCompletionSource = new TaskCompletionSource<UserActionResult>();
			// When the box is already checked no touch handler is attached and the result is set
			// immediately.
			if (autoplayCheckBox.Checked)
			{
				_taskCompletionSource.SetResult(new UserActionResult());
			}
			else
			{
				autoplayCheckBox.TouchEvent += OnTouch;
			}
			// Cancellation completes with -1 unless the result is already set (autoplay or a touch).
			using (token.Register(delegate
			{
				autoplayCheckBox.TouchEvent -= OnTouch;
				_taskCompletionSource.TrySetResult(new UserActionResult(-1));
			}))
			{
				return await _taskCompletionSource.Task;
			}
		}

		private void OnTouch(WidgetNode checkBox, Monosyne.Events.AbstractTouchEvent args)
		{
			// The handler detaches itself so that one touch completes exactly one wait.
			checkBox.TouchEvent -= OnTouch;
			_taskCompletionSource.TrySetResult(new UserActionResult());
		}
	}
}
