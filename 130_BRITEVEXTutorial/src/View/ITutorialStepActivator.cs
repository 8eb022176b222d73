/*
 * Activates a tutorial step and raises events when the step's action fires or the step completes,
 * and also offers Remove.
 */
using System;
using BRITEVEX.Tutorial.Api.Model;

namespace BRITEVEX.Tutorial.View
{
	public interface ITutorialStepActivator
	{
		event Action<TutorialStepModel> StepActionActivated;
		event Action<TutorialStepModel> StepCompleted;

		void ActivateStep(TutorialStepModel stepData);
		void Remove();
	}
}
