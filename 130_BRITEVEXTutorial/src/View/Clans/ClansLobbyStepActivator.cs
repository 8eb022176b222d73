/*
 * Reports a clans lobby step as activated the moment it is activated; it never raises
 * StepCompleted, and Remove has nothing to release.
 */
using BRITEVEX.Tutorial.Api.Model;
using BRITEVEX.AutofacExtensions.Factories;
using System;

namespace BRITEVEX.Tutorial.View.Clans
{
	public class ClansLobbyStepActivator : ITutorialStepActivator
	{
		public event Action<TutorialStepModel> StepActionActivated = c => {};
		public event Action<TutorialStepModel> StepCompleted = c => {};

		public void ActivateStep(TutorialStepModel stepData)
		{
			StepActionActivated(stepData);
		}

		public void Remove()
		{}
	}
}
