/*
 * Drives the hidden-object tutorial. The first ActivateStep creates the tutorial view, attaches it
 * to the canvas and builds the four step controllers; every call then runs the step whose
 * StepOrder matches the position. Steps already passed are replayed through Recover. Activation is
 * reported when the step's result completes, and completion only when the bus reports that the
 * current position was saved. Remove tears down the view, the subscriptions and this controller.
 */
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Tutorial.Api.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using Monosyne;
using BRITEVEX.Tutorial.View.HiddenObjects.Steps;
using EventBus;
using Monosyne.Ext;

namespace BRITEVEX.Tutorial.View.HiddenObjects
{
	public class HiddenObjectTutorialActivator : ControllerWithResultBase<Unit>, ITutorialStepActivator
	{
		public event Action<TutorialStepModel> StepActionActivated = _ => {};
		public event Action<TutorialStepModel> StepCompleted = _ => {};

		private readonly UIFactory _uiFactory;
		private readonly ControllerFactory _controllerFactory;
		private readonly IEventBusService _busService;

		private readonly List<IDisposable> _busTokens = new List<IDisposable>();

		/// <summary>
		/// Disabled until the first ActivateStep builds the view and the steps; Remove sets it
		/// back.
		/// </summary>
		private TutorialState _state = TutorialState.Disabled;
		private IEnumerable<HiddenObjectBaseTutorialStep> _steps;
		private HiddenObjectTutorialView _tutorialView;
		private TutorialStepModel _currentStepData;

		public HiddenObjectTutorialActivator(UIFactory uiFactory, ControllerFactory controllerFactory, IEventBusService busService)
		{
			_uiFactory = uiFactory;
			_controllerFactory = controllerFactory;
			_busService = busService;

			_busTokens.Add(busService.Subscribe<TutorialStepModel>("BRITEVEX.Tutorial", "TutorialStepSaved", OnStepSaved));
		}

		public async void ActivateStep(TutorialStepModel stepData)
		{
			// Only the first call builds the view and the steps; later calls reuse them and just
			// pick another step.
			if (_state == TutorialState.Disabled)
			{
				_state = TutorialState.Active;

				_tutorialView = _uiFactory.CreateAndInitialize<HiddenObjectTutorialView>();
				Canvas.AddChild(_tutorialView);

				_steps = await InitSteps(stepData);
			}

			_currentStepData = stepData;
			var currenStepExecutor = _steps.FirstOrDefault(p => p.StepOrder == stepData.Position);

			// A position with no matching step, for example 5, ends this controller instead of
			// raising any event.
			if (currenStepExecutor == null)
			{
				Complete(Unit.Nothing);
				return;
			}

			_busService.Publish("SM.HiddenObjects", "TutorialStepActivated", currenStepExecutor.StepOrder);
			await currenStepExecutor.OnEnter();

			// Each await can outlast this controller, so the code stops here if the controller is
			// no longer alive.
			if (!IsControllerAlive)
			{
				return;
			}

			// Result completes when the step calls Complete, for example after the player's click.
			await currenStepExecutor.Result;

			if(!IsControllerAlive)
			{
				return;
			}

			StepActionActivated(_currentStepData);
		}

		public void Remove()
		{
			_state = TutorialState.Disabled;

			_busTokens.DisposeAll();

			Canvas.RemoveChild(_tutorialView);
			Complete(Unit.Nothing);
		}

		private async Task<IEnumerable<HiddenObjectBaseTutorialStep>> InitSteps(TutorialStepModel firstStep)
		{
			var step1 = _controllerFactory.CreateEx<HiddenObjectStep1>().WithCanvas(_tutorialView).Build();
			var step2 = _controllerFactory.CreateEx<HiddenObjectStep2>().WithCanvas(_tutorialView).Build();
			var step3 = _controllerFactory.CreateEx<HiddenObjectStep3>().WithCanvas(_tutorialView).Build();
			var step4 = _controllerFactory.CreateEx<HiddenObjectStep4>().WithCanvas(_tutorialView).Build();
			HiddenObjectBaseTutorialStep[] steps = { step1, step2, step3, step4 };

			foreach (var step in steps)
			{
				AddController(step);

				// For a first position of 3, steps 1 and 2 are recovered in order, and steps 3 and
				// 4 are left to be entered.
				if (step.StepOrder < firstStep.Position)
				{
					await step.Recover();
				}
			}

			return steps;
		}

		private void OnStepSaved(TutorialStepModel step)
		{
			if(step.Position == _currentStepData.Position)
			{
				StepCompleted(_currentStepData);
			}
		}

		protected override void OnInitialize()
		{}

		protected override void OnStart()
		{}

		protected override void OnStop()
		{}

		protected override void OnDispose()
		{}
	}
}
