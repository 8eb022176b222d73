namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State
{
    #region using

    using System;

    using Monosyne.Actions.Interval;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    #endregion

    /// <summary>
    /// Builds state change and wait actions for a single control found by id.
    /// </summary>
    public class StateActionFactory : IStateActionFactory
    {
        #region Fields
        
        /// <summary>
        /// An object that provides doc resources.
        /// </summary>
        private readonly IResourceProvider _resourceProvider;
        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="StateActionFactory"/> class.
        /// </summary>
        /// <param name="resourceProvider">
        /// A resource provider.
        /// </param>
        /// <exception cref="ArgumentException">
        /// Parameter 'resourceProvider' can't be null.
        /// </exception>
        public StateActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException("Parameter 'resourceProvider' can't be null.");
            }
            _resourceProvider = resourceProvider;
        }
        #endregion

        #region Implementation of IStateActionFactory
                
        /// <summary>
        /// Create change state action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="stateName">
        /// The state name.
        /// </param>
        /// <param name="changeStateOnEnd">Change state on end</param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'stateName' can't be null or empty.
        /// </exception>
        public AbstractIntervalAction CreateChangeStateAction(string objectId, string stateName, bool changeStateOnEnd = false)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException("Parameter 'objectId' can't be null or empty.");
            }

            if (string.IsNullOrEmpty(stateName))
            {
                throw new ArgumentException("Parameter 'stateName' can't be null or empty.");
            }

            var resourceObject = _resourceProvider.GetObjectById<ControlNode>(objectId);
            if (resourceObject == null)
            {
                throw new InvalidOperationException($"There is no object with id '{objectId}'.");
            }

            // The state machine property is read lazily, so a machine replaced after building is
            // still the one used.
            Func<BaseState> resourceProvider = () => resourceObject.StateMachine;
            return new ChangeStateAction(stateName, resourceProvider, changeStateOnEnd);
        }
                
        /// <summary>
        /// Create wait state action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="stateName">
        /// The state name.
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Parameter 'stateName' can't be null or empty.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// There is no object with specified id.
        /// </exception>
        public AbstractIntervalAction CreateWaitStateAction(string objectId, string stateName)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException("Parameter 'objectId' can't be null or empty.");
            }

            if (string.IsNullOrEmpty(stateName))
            {
                throw new ArgumentException("Parameter 'stateName' can't be null or empty.");
            }

            var resourceObject = _resourceProvider.GetObjectById<ControlNode>(objectId);
            if (resourceObject == null)
            {
                throw new InvalidOperationException($"There is no object with id '{objectId}'.");
            }

            // The wait targets this control's machine, read through the source each time it is
            // needed.
            return new WaitStateAction(stateName, new StateMachineSource(() => resourceObject.StateMachine));
        }

        /// <summary>
        /// Create wait active state action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="stateName">
        /// The state name.
        /// </param>
        /// <param name="checkOnContains">True is status is contain relation to entering name, false - strong relation</param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Parameter 'stateName' can't be null or empty.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// There is no object with specified id.
        /// </exception>
        public AbstractIntervalAction CreateWaitActiveStateAction(string objectId, string stateName, bool checkOnContains = true)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException("Parameter 'objectId' can't be null or empty.");
            }

            if (string.IsNullOrEmpty(stateName))
            {
                throw new ArgumentException("Parameter 'stateName' can't be null or empty.");
            }

            var resourceObject = _resourceProvider.GetObjectById<ControlNode>(objectId);
            if (resourceObject == null)
            {
                throw new InvalidOperationException($"There is no object with id '{objectId}'.");
            }

            // With checkOnContains true a partial state-name match is enough, otherwise the name
            // must match exactly.
            return new WaitActiveStateAction(stateName, new StateMachineSource(() => resourceObject.StateMachine), checkOnContains);
        }
        #endregion
    }
}
