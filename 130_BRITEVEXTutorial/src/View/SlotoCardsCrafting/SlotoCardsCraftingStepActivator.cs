/*
 * Activates a tutorial step by raising StepActionActivated at once with the step data;
 * StepCompleted is never raised here, and Remove does nothing.
 */
namespace BRITEVEX.Tutorial.View.SlotoCardsCrafting
{
    using System;
    using Api.Model;

    public class SlotoCardsCraftingStepActivator : ITutorialStepActivator
    {
        /// <inheritdoc />
        public event Action<TutorialStepModel> StepActionActivated = delegate { };

        /// <inheritdoc />
        public event Action<TutorialStepModel> StepCompleted = delegate { };

        /// <inheritdoc />
        public void ActivateStep(TutorialStepModel stepData)
        {
            // Both events start with an empty delegate, so Invoke needs no null check when no
            // handler is attached.
            StepActionActivated.Invoke(stepData);
        }

        /// <inheritdoc />
        public void Remove() { }
    }
}
