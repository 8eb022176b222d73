/*
 * Runs the third hidden-object step in two phases. OnEnter shows the step and waits for a hint
 * click. The click locks touch, shows the hint to item 1 for 500 ms, then unlocks, highlights item
 * 1 and waits for an item click, which submits the item and completes the step. The one-shot timer
 * made in OnEnter is started only after the hint phase.
 */
using System;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Core.Utils;
using Monosyne.Ext;

namespace BRITEVEX.Tutorial.View.HiddenObjects.Steps
{
	public class HiddenObjectStep3 : HiddenObjectBaseTutorialStep
	{
		public override int StepOrder {get { return 3; }}

		private readonly IEventBusService _busService;
		private System.IDisposable _itemClickedToken;
		private System.IDisposable _hintClickedToken;
		
		private const int HighlightItemIndex = 1;
		private const int HintDuration = 500;
		private GameTimer _hintUsedItemTimer;
		private const float Interval = 3000f;

		public HiddenObjectStep3(IEventBusService busService)
		{
			_busService = busService;
		}

		public override Task OnEnter()
		{
			TutorialView.ShowTutorial(StepOrder);
			_hintClickedToken = _busService.SubscribeSimple("SM.HiddenObjects", "OnHintClicked", OnHintClicked);
			// Created here but neither hooked nor started; OnHintClicked does both after the hint
			// delay.
			_hintUsedItemTimer = new GameTimer(Interval, GameTimer.TimerMode.OneShot);
			
			return TaskUtils.CompletedTask;
		}
		
		private void OnTimerElapsed()
		{
			_busService.Publish("SM.HiddenObjects", "HighlightHintItem", HighlightItemIndex);
		}

		private async void OnHintClicked()
		{
			// Dropped first so the hint phase runs only once.
			_hintClickedToken.DisposeIfNotNull();
			_busService.Publish("SM.HiddenObjects", "TouchAreaLocked", true);
			TutorialView.HideFade();
			_busService.Publish("SM.HiddenObjects", "ShowHintToItem", HighlightItemIndex);
			_busService.PublishSimple("SM.HiddenObjects", "SubmitHintClicked");
			await Task.Delay(HintDuration);

			// The delay can outlast the step, so nothing is published or shown if the controller
			// is no longer alive.
			if (!IsControllerAlive)
			{
				return;
			}
			
			_busService.Publish("SM.HiddenObjects", "TouchAreaLocked", false);
			TutorialView.ShowFade();
			_busService.Publish("SM.HiddenObjects", "HighlighItem", HighlightItemIndex);
			_itemClickedToken = _busService.SubscribeSimple("SM.HiddenObjects", "OnItemClicked", OnItemClicked);
			// The timer fires after a further Interval (3000 ms), so the hint item is
			// highlighted only if it is still not found by then.
			_hintUsedItemTimer.Elapsed += OnTimerElapsed;
			_hintUsedItemTimer.Start();
		}

		private void OnItemClicked()
		{
			_itemClickedToken.DisposeIfNotNull();
			_busService.Publish("SM.HiddenObjects", "SubmitFoundItemInTutorial", HighlightItemIndex);
			// Unhooking and stopping here keeps the hint highlight from firing after the item is
			// found.
			_hintUsedItemTimer.Elapsed -= OnTimerElapsed;
			_hintUsedItemTimer.Stop();
			Complete(Unit.Nothing);
		}

		protected override void OnStop()
		{
			_hintClickedToken.DisposeIfNotNull();
			_itemClickedToken.DisposeIfNotNull();

			// Null when OnEnter never ran, as for a step that was only recovered.
			if (_hintUsedItemTimer != null)
			{
				_hintUsedItemTimer.Elapsed -= OnTimerElapsed;
				_hintUsedItemTimer.Stop();
			}
		}

		public override Task Recover()
		{
			// Submits in the same order as the live path: the hint first, then the found item.
			_busService.PublishSimple("SM.HiddenObjects", "SubmitHintClicked");
			_busService.Publish("SM.HiddenObjects", "SubmitFoundItemInTutorial", HighlightItemIndex);
			
			return TaskUtils.CompletedTask;
		}
	}
}
