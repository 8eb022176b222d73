/*
 * Waits for a single tap on the start button or one of the selection box buttons and turns it into
 * a UserActionResult. The start button gives UserChoiceForWheelButton, and a box gives the ItemId
 * of the item at that button's position. One shared handler is attached to all buttons; the first
 * up-event detaches it everywhere and disables the box buttons, so later taps do nothing.
 * Cancelling the token ends the wait with -1, and a continuation disposes the token registration
 * once the task finishes.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;

namespace BRITEVEX.BoosterBonus.BonusGameContainer.InputProcessor
{
	public class BoosterBonusInputProcessor : IInputProcessor<BoosterBonusStartModel, BoosterBonusClickModel>
	{
		public Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, BoosterBonusStartModel startModel, BoosterBonusClickModel clickModel, CancellationToken token)
		{
			var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
			var startButton = resourceProvider.GetObjectById<WidgetNode>(BoosterBonusBonusConstants.StartBtnId);
			// A button's array position is used as the index into the item list, so the box
			// buttons must come back in the same order as the items.
			var selectionScreenButtons =
				resourceProvider.GetObjectById<AbstractNode>(BoosterBonusBonusConstants.SelectionPopupId)
					.GetAllChildByPattern<WidgetNode>(BoosterBonusBonusConstants.SelectionBoxButtonPattern)
					.ToArrayOrSelf();

			// Declared as null first so the lambda can detach itself from the events it is
			// attached to.
			Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribe = null;

			subscribe = (selectedItem, touchEvent) =>
			{
				// Only the up-event completes the wait; other touch events on the buttons are
				// ignored.
				if (touchEvent is Monosyne.Events.UpEvent)
				{
					//Disabling all buttons
					UnsubscribeItems(selectionScreenButtons, subscribe);
					startButton.TouchEvent -= subscribe;
					
					// The start button is matched by its Id. For a box, tapping the third button
					// when the item ids are 5, 7 and 9 yields 9.
					taskCompletionSource.TrySetResult(
						selectedItem.Id == BoosterBonusBonusConstants.StartBtnId
							? new UserActionResult(BoosterBonusBonusConstants.UserChoiceForWheelButton, UserActionType.NotSet)
							: new UserActionResult(
								//If we have clickButton then selection result using a ItemOnSelection, otherwise, stay at starBtn and uses a start model
								(clickModel?.ItemsOnSelectionScreen??startModel.ItemsOnSelectionScreen)[
									Array.IndexOf(selectionScreenButtons, selectedItem)].ItemId,
								UserActionType.NotSet)
						);
				}
			};
			
			// Subscribing also enables the box buttons, which UnsubscribeItems disables again; the
			// start button's Disabled flag is never changed here.
			SubscribeItems(selectionScreenButtons, subscribe);

			startButton.TouchEvent += subscribe;

			// Cancellation disables the buttons and completes the wait with choice -1; TrySetResult
			// leaves the result alone if a tap had already completed it.
			var cancellationTokenRegistration = token.Register(() =>
			{
				UnsubscribeItems(selectionScreenButtons, subscribe);
				startButton.TouchEvent -= subscribe;
				taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.NotSet));
			});
			// Disposes the registration once the result exists, also after a cancel.
			var task = taskCompletionSource.Task.ContinueWith(task2 =>
			{
				cancellationTokenRegistration.Dispose();
				return task2.Result;
			}, CancellationToken.None);
			
			return task;
		}

		private static void SubscribeItems(WidgetNode[] buttons, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction) {

			foreach (var selectionButton in buttons)
			{
				selectionButton.TouchEvent += subscribeAction;
				selectionButton.Disabled = false;
			}
		}

		private static void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, Monosyne.Events.AbstractTouchEvent> subscribeAction) {

			foreach (var item in items)
			{
				item.TouchEvent -= subscribeAction;
				item.Disabled = true;
			}
		}
	}
}
