/*
 * Fulfils the step-activator contract with activation and removal that do nothing; both events
 * start with empty handlers so they can be raised without null checks.
 */
using EventBus;
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.AutofacExtensions.Factories;
using System;

namespace BRITEVEX.Tutorial.View.Hero
{
	public class HeroGalleryStepActivator : ITutorialStepActivator
	{
		public delegate HeroGalleryStepActivator Factory();

		public event Action<TutorialStepModel> StepActionActivated = s_ => {};
		public event Action<TutorialStepModel> StepCompleted = s_ => {};

		private readonly IEventBusService _busService;
		private IDisposable _closeGalleryToken;

		public HeroGalleryStepActivator(IEventBusService busService)
		{
			_busService = busService;
		}

		/// <summary>
		/// Raises StepCompleted first, then disposes the close subscription only if one is held.
		/// </summary>
		private void OnGalleryTutorialClosed(TutorialStepModel stepData)
		{
			StepCompleted(stepData);
			_closeGalleryToken?.Dispose();
		}

		public  void ActivateStep(TutorialStepModel stepData)
		{
		}

		public void Remove()
		{}
	}
}
