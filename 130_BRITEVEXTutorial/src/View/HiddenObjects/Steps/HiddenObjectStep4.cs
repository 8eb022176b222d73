/*
 * Runs the fourth hidden-object step: it shows the step 4 state and completes on the next click
 * anywhere, unsubscribing so later clicks are ignored; Recover does nothing.
 */
using Core.Utils;
using System.Threading.Tasks;
using Monosyne;

namespace BRITEVEX.Tutorial.View.HiddenObjects.Steps
{
	public class HiddenObjectStep4 : HiddenObjectBaseTutorialStep
	{
		public override int StepOrder
		{
			get { return 4; }
		}

		public override Task OnEnter()
		{
			TutorialView.ShowTutorial(StepOrder);
			TutorialView.ClickedAnywhere += OnClick;

			return TaskUtils.CompletedTask;
		}

		private void OnClick()
		{
			TutorialView.ClickedAnywhere -= OnClick;
			Complete(Unit.Nothing);
		}

		public override Task Recover()
		{
			return TaskUtils.CompletedTask;
		}
	}
}
