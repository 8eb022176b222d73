/*
 * Runs the second hidden-object step. It shows the step state, highlights item 0, and waits for an
 * item click while a timer publishes a shake for that item on each Elapsed. The click submits the
 * item as found and completes the step. Recover submits the same item without any UI.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne;
using Core.Utils;
using Monosyne.Ext;

namespace BRITEVEX.Tutorial.View.HiddenObjects.Steps
{
	public class HiddenObjectStep2 : HiddenObjectBaseTutorialStep
	{
		private const int ShakeInitialDelay = 0;
		private const int ShakeTimestampMs = 2000;
		private const int HighlighItemIndex = 0;

		public override int StepOrder {
			get { return 2; }}

		private readonly IEventBusService _busService;
		private System.IDisposable _itemClickedToken;
		private GameTimer _shakeAnimationTimer;

		public HiddenObjectStep2(IEventBusService busService)
		{
			_busService = busService;
		}

		public override Task OnEnter()
		{
			TutorialView.ShowTutorial(StepOrder);
			_busService.Publish("SM.HiddenObjects", "HighlighItem", HighlighItemIndex);
			_itemClickedToken = _busService.SubscribeSimple("SM.HiddenObjects", "OnItemClicked", OnItemClicked);

			_shakeAnimationTimer = new GameTimer(ShakeInitialDelay, ShakeTimestampMs);
			_shakeAnimationTimer.Elapsed += OnShakeAnimationTimerElapsed;
			_shakeAnimationTimer.Start();

			return TaskUtils.CompletedTask;
		}

		protected override void OnStop()
		{
			// Cleans up when the step ends before a click; the null check covers a step that was
			// only recovered and never entered.
			_itemClickedToken.DisposeIfNotNull();

			if (_shakeAnimationTimer != null)
			{
				_shakeAnimationTimer.Elapsed -= OnShakeAnimationTimerElapsed;
				_shakeAnimationTimer.Stop();
			}
		}

		private void OnShakeAnimationTimerElapsed()
		{
			_busService.Publish("SM.HiddenObjects", "ShakeItem", HighlighItemIndex);
		}

		private void OnItemClicked()
		{
			// Disposed first, so only this one click submits the item.
			_itemClickedToken.DisposeIfNotNull();
			_busService.Publish("SM.HiddenObjects", "SubmitFoundItemInTutorial", HighlighItemIndex);

			_shakeAnimationTimer.Elapsed -= OnShakeAnimationTimerElapsed;
			_shakeAnimationTimer.Stop();

			Complete(Unit.Nothing);
		}

		public override Task Recover()
		{
			// Submits item 0 as found, so a resumed tutorial leaves the scene as it would be after
			// this step.
			_busService.Publish("SM.HiddenObjects", "SubmitFoundItemInTutorial", HighlighItemIndex);

			return TaskUtils.CompletedTask;
		}
	}
}
