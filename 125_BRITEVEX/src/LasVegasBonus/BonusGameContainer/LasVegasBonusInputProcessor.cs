/*
 * Waits for the player's pick in the Las Vegas bonus and returns it as a task of UserActionResult.
 * On round 0 with no click model yet, the task completes at once with item 1. Otherwise the method
 * finds the info button and the "item_{0}" widgets under "main" and enables only unpicked items.
 * It completes on the first up touch, with either the item's array index or a ShowInfo result, and
 * cancellation completes it with -1. _availableItems is rebuilt on each call and read again when
 * unsubscribing.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Components;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Logging;
using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
using BRITEVEX.LasVegasBonus.BonusGameContainer.Models;
using BRITEVEX.MinigameCore.Contracts;
using BRITEVEX.MinigameCore.Dto;
using Monosyne.Ext;

namespace BRITEVEX.LasVegasBonus.BonusGameContainer
{
	public class LasVegasBonusInputProcessor : IInputProcessor<LasVegasBonusStartModel, LasVegasBonusClickModel>
	{
		private List<int> _availableItems;
		private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger("LasVegasBonusInputProcessor");

		public virtual Task<UserActionResult> WaitForUserInput(IResourceProvider resourceProvider, LasVegasBonusStartModel startModel, LasVegasBonusClickModel clickModel, CancellationToken token)
		{
			var taskCompletionSource = new TaskCompletionSource<UserActionResult>();
			// The result is already set before the token is registered, so the registered
			// TrySetResult has no effect; the using disposes the registration on return.
			if (clickModel == null && startModel != null && startModel.RoundId == 0)
			{
				taskCompletionSource.SetResult(new UserActionResult(1, UserActionType.SelectionClick));

				using (token.Register(() => { taskCompletionSource.TrySetResult(new UserActionResult(1, UserActionType.SelectionClick)); }))
				{
					return taskCompletionSource.Task;
				}
			}

			var infoButton = resourceProvider.GetObjectById<ControlNode>("main").BfSearch<WidgetNode>("btn_moreInfo");
			// A widget's position in this array becomes the result value, while availability
			// compares item Ids with those positions. An item's Id must therefore equal its
			// widget's position.
			var items = resourceProvider.GetObjectById<ControlNode>("main").GetAllChildByPattern<WidgetNode>("item_{0}").ToArrayOrSelf();

			UpdateAvailableItems(startModel, clickModel);

			Log.Info(LogCategory.Machine, "Waiting for user input begins.");
		
			// Disposed in the continuation below once the source task completes by any path.
			IDisposable cancellationTokenRegistration = token.Register(() => { taskCompletionSource.TrySetResult(new UserActionResult(-1, UserActionType.SelectionClick)); });

			// The caller gets this continuation, not the source task; it logs and passes the same
			// result through.
			Task<UserActionResult> inputTask = taskCompletionSource.Task.ContinueWith(task =>
			{
				Log.Info(LogCategory.Machine, $"Task of waiting for user input has completed with result: {task.Result}");

				cancellationTokenRegistration.Dispose();

				return task.Result;
			});

			// The variable is declared first so the lambda can reference itself when
			// unsubscribing.
			Action<WidgetNode, AbstractTouchEvent> subscribeAction = null;
			subscribeAction = (selectedItem, touchEvent) =>
			{
				// Only an up event ends the wait. It removes the handler from the button and from
				// every available item, so later touches are ignored; TrySetResult also tolerates
				// a second completion.
				if (touchEvent is UpEvent)
				{
					infoButton.TouchEvent -= subscribeAction;
					UnsubscribeItems(items, subscribeAction);

					var result = selectedItem.Id == "btn_moreInfo"
						? new UserActionResult(0, UserActionType.ShowInfo)
						: new UserActionResult(Array.IndexOf(items, selectedItem), UserActionType.SelectionClick);

					taskCompletionSource.TrySetResult(result);
				}
			};

			SubscribeItems(items, subscribeAction);
			infoButton.TouchEvent += subscribeAction;
			return inputTask;
		}

		/// <summary>
		/// Each available item is subscribed, enabled and sent the "up" state machine event;
		/// unavailable items are left untouched.
		/// </summary>
		private void SubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (_availableItems.Contains(i))
				{
					items[i].TouchEvent += subscribeAction;
					items[i].Disabled = false;
					items[i].PostStateMachineEvent("up");
				}
			}
		}

		/// <summary>
		/// The exact reverse of SubscribeItems for the same index set: unsubscribe, disable, and
		/// send "dis".
		/// </summary>
		private void UnsubscribeItems(WidgetNode[] items, Action<WidgetNode, AbstractTouchEvent> subscribeAction)
		{
			for (int i = 0; i < items.Length; i++)
			{
				if (_availableItems.Contains(i))
				{
					items[i].TouchEvent -= subscribeAction;
					items[i].Disabled = true;
					items[i].PostStateMachineEvent("dis");
				}
			}
		}

		private void UpdateAvailableItems(LasVegasBonusStartModel startModel, LasVegasBonusClickModel clickModel)
		{
			_availableItems = new List<int>();
			// Start model items are used when there is no click model or when its
			// AvailableFeatures is non-null; the click model's items are read only when
			// AvailableFeatures is null. Items whose Selected is false become available.
			var itemsSource = (clickModel == null || clickModel.AvailableFeatures != null) ? startModel.FeatureItems : clickModel.FeatureItems;
			foreach(var item in itemsSource)
			{
				if (item.Selected == false)
					_availableItems.Add(item.Id);
			}
		}
	}
}
