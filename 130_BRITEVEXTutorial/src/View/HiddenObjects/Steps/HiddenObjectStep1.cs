/*
 * Runs the first hidden-object step: it asks for the time left in the round, shows it with the
 * step 1 state, and completes on the next click anywhere.
 */
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Tutorial.Controller.HiddenObjects.Utils;
using System;
using System.Threading.Tasks;
using Monosyne;
using Core.Utils;

namespace BRITEVEX.Tutorial.View.HiddenObjects.Steps
{
	public class HiddenObjectStep1 : HiddenObjectBaseTutorialStep
	{
		private readonly GenericCommandProxy _commandProxy;

		public override int StepOrder {
			get { return 1; }
		}
		
		public HiddenObjectStep1(GenericCommandProxy commandProxy)
		{
			_commandProxy = commandProxy;
		}

		public override async Task OnEnter()
		{
			var time = await _commandProxy.Execute("SM.HiddenObjects", 
				"GetLeftTimeInRound", null);
			// The command result is unboxed to TimeSpan, so a result of any other type, or null,
			// throws here.
			TutorialView.SetTextForStep1(HiddenObjectTimeFormatter.FormatTime((TimeSpan)time));

			TutorialView.ShowTutorial(StepOrder);
			TutorialView.ClickedAnywhere += OnClick;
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
