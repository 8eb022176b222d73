namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories.State
{
    #region using

    using System;
    using System.Collections.Generic;

    using Monosyne.Actions.Interval;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;

    using BRITEVEX.AnimationActions.StateMachine;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    #endregion

    /// <summary>
    /// State factory that sends the same state change to every control sharing an id; waiting is
    /// handed to the inner factory for one object.
    /// </summary>
    public class ChangeStateForManyActionFactory : IStateActionFactory
    {
        #region Fields
        
        private readonly IResourceProvider _resourceProvider;

        private readonly IStateActionFactory _stateActionFactory;
        #endregion

        #region Constructors
        

        public ChangeStateForManyActionFactory(IResourceProvider resourceProvider, IStateActionFactory stateActionFactory)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException($"Parameter '{nameof(resourceProvider)}' can't be null.");
            }
            if (stateActionFactory == null)
            {
                throw new ArgumentException($"Parameter '{nameof(stateActionFactory)}' can't be null.");
            }
            _resourceProvider = resourceProvider;
            _stateActionFactory = stateActionFactory;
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
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            if (string.IsNullOrEmpty(stateName))
            {
                throw new ArgumentException($"Parameter '{nameof(stateName)}' can't be null or empty.");
            }

            var objects = _resourceProvider.GetAllObjectsById<ControlNode>(objectId);
            // Unlike the text variant, an empty result is also an error here.
            if (objects == null || objects.Count == 0)
            {
                throw new InvalidOperationException($"There is no objects with id '{objectId}'.");
            }

            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>(objects.Count);
            foreach (var resourceObject in objects)
            {
                // The state machine is read when the action runs, not when it is built.
                Func<BaseState> resourceProvider = () => resourceObject.StateMachine;
                actions.Add(new ChangeStateAction(stateName, resourceProvider, changeStateOnEnd));
            }

            return new AnimationActions.QuickSeriesAction(actions, true);
        }

        /// <summary>
        /// Create wait state action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="stateName">
        /// The stateName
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
            return _stateActionFactory.CreateWaitStateAction(objectId, stateName);
        }

        public AbstractIntervalAction CreateWaitActiveStateAction(string objectId, string stateName,
            bool checkOnContains = true)
        {
            return _stateActionFactory.CreateWaitActiveStateAction(objectId, stateName, checkOnContains);
        }

        #endregion
    }
}
