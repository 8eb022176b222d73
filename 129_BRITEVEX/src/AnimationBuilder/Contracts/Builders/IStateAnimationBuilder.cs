namespace BRITEVEX.AnimationBuilder.Contracts.Builders
{
    public interface IStateAnimationBuilder
    {
        /// <summary>
        /// Waits until the object reaches the named state.
        /// </summary>
        IAnimationBuilder WaitState(string objectId, string stateName);

		/// <summary>
		/// By default the state name is matched by containment.
		/// </summary>
		IAnimationBuilder WaitActiveState(string objectId, string stateName, bool checkOnContains = true);
		
        /// <summary>
        /// By default the state changes at the start of the step.
        /// </summary>
        /// <remarks>needEndTransition: 507's flag; nothing reads it (the change made waits for no transition).</remarks>
        IAnimationBuilder ChangeState(string objectId, string stateName, bool changeStateOnEnd = false, bool needEndTransition = false);
    }
}
