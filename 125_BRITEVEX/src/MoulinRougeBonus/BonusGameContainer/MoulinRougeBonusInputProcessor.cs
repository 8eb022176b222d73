/*
 * Waits for one player action in the bonus scene and reports it as a task result. The touch
 * overlay and the close and info buttons found under the main element all share one handler. The
 * first release on any of them detaches that handler from all three, disables the overlay and
 * completes the task. Cancelling the token completes it too, with its own result.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using BRITEVEX.MoulinRougeBonus.BonusGameContainer.Models;

namespace BRITEVEX.MoulinRougeBonus.BonusGameContainer
{
	/// <summary>
	/// MoulinRouge input processor.
	/// </summary>
	public class MoulinRougeBonusInputProcessor : IInputProcessor<MoulinRougeBonusStartModel, MoulinRougeBonusClickModel>
	{
		public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider,
			MoulinRougeBonusStartModel startModel, MoulinRougeBonusClickModel clickModel, CancellationToken token)
		{
			var touchOverlay = resourceProvider
				.GetObjectById<WidgetNode>(MoulinRougeBonusConstants.TouchOverlayId);

			var closeButton = resourceProvider
				.GetObjectById<ControlNode>(MoulinRougeBonusConstants.BonusMainElement)
				.BfSearch<WidgetNode>("btn_close");

			var infoButton = resourceProvider
				.GetObjectById<ControlNode>(MoulinRougeBonusConstants.BonusMainElement)
				.BfSearch<WidgetNode>("btn_moreInfo");

			var taskCompletionSource = new TaskCompletionSource<UserActionResult>();

			// Cancellation completes the task with index -1 and a touch action instead of faulting
			// it, so the awaiting code still gets a result.
			var cancellationTokenRegistration = token
				.Register(() => taskCompletionSource.TrySetResult(new UserActionResult(-1,
					UserActionType.Touch)));

			// The registration is disposed once a result is set, whether by input or by
			// cancellation.
			var task = taskCompletionSource.Task
				.ContinueWith(task1 =>
				{
					cancellationTokenRegistration.Dispose();
					return task1.Result;
				});

			// Declared as null first so the lambda can refer to itself when it unsubscribes.
			Action<WidgetNode, AbstractTouchEvent> touchOverlay_wheelsOverlay_TouchEvent = null;
			touchOverlay_wheelsOverlay_TouchEvent = (selectedButton, touchEvent) =>
			{
				if (touchEvent is UpEvent)
				{
					// Unsubscribing from all three widgets on the first release means one wait
					// yields one action; the overlay stays disabled until the next wait enables it
					// again.
					touchOverlay.TouchEvent -= touchOverlay_wheelsOverlay_TouchEvent;
					touchOverlay.Disabled = true;

					closeButton.TouchEvent -= touchOverlay_wheelsOverlay_TouchEvent;
					infoButton.TouchEvent -= touchOverlay_wheelsOverlay_TouchEvent;

					UserActionResult result;

					// For example, btn_close gives index 1 with a button action, and a tap on the
					// overlay gives index 0 with a touch action.
					switch (selectedButton.Id)
					{
						case "btn_moreInfo":
							result = new UserActionResult(0, UserActionType.Button);
							break;
						case "btn_close":
							result = new UserActionResult(1, UserActionType.Button);
							break;
						default:
							result = new UserActionResult(0, UserActionType.Touch);
							break;
					}

					// If cancellation already set a result, this call does nothing.
					taskCompletionSource.TrySetResult(result);
				}
			};
			touchOverlay.TouchEvent += touchOverlay_wheelsOverlay_TouchEvent;
			touchOverlay.Disabled = false;
			closeButton.TouchEvent += touchOverlay_wheelsOverlay_TouchEvent;
			infoButton.TouchEvent += touchOverlay_wheelsOverlay_TouchEvent;

			return task;
		}
	}
}
