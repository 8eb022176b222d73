namespace BRITEVEX.Tutorial.View
{
    using System;
    using Api.Model;

    /// <seealso cref="BRITEVEX.Tutorial.View.ITutorialStepActivator" />
    public class EmptyTutorialStepActivator : ITutorialStepActivator
    {
        #region Singleton

        /// <summary>
        /// Constructor stays public, so other instances can exist besides Instance; they behave the
        /// same because nothing is stored.
        /// </summary>
        public EmptyTutorialStepActivator() { }
        /// <summary>
        /// A mutable static field rather than a read-only property, so any caller can replace the
        /// shared instance.
        /// </summary>
        public static ITutorialStepActivator Instance  = new EmptyTutorialStepActivator();
        #endregion

        /// <summary>
        /// Occurs when [step action activated].
        /// </summary>
        public event Action<TutorialStepModel> StepActionActivated;

        /// <summary>
        /// Occurs when [step completed].
        /// </summary>
        public event Action<TutorialStepModel> StepCompleted;

        /// <inheritdoc />
        public void ActivateStep(TutorialStepModel stepData) 
        {
            //emty
        }

        /// <inheritdoc />
        public void Remove() 
        {
            //emty
        }
    }
}
