namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text
{
    #region using

    using System;

    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;

    using BRITEVEX.AnimationActions.Text;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.SlotEventDispatcher;
    using TextValueFormatter.Contracts;
    using TextValueFormatter.Implementation.Container;

    #endregion

    /// <summary>
    /// Builds text actions for a single object found by id.
    /// </summary>
    public class TextActionFactory : ITextActionFactory
    {
        #region Fields
        
        /// <summary>
        /// An object that provides doc resources.
        /// </summary>
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Default value formatter.
        /// </summary>
        private readonly IValueFormatter _defaultValueFormatter;

        #endregion

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="TextActionFactory"/> class.
        /// </summary>
        /// <param name="resourceProvider">
        /// A resource provider.
        /// </param>
        /// <exception cref="ArgumentException">
        /// Parameter 'resourceProvider' can't be null.
        /// </exception>
        public TextActionFactory(IResourceProvider resourceProvider)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException($"Parameter '{nameof(resourceProvider)}' can't be null.");
            }
            _resourceProvider = resourceProvider;
            // Used whenever a caller passes a null formatter to the progress animation.
            _defaultValueFormatter = new DefaultRangeFormatContainer();
        }

        #endregion

        #region Implementation of ITextActionFactory
        
        /// <summary>
        /// Create animate text action action.         
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="fromValue">
        /// The from value.
        /// </param>
        /// <param name="toValue">
        /// The to value.
        /// </param>
        /// <param name="duration">
        /// The duration.
        /// </param>
        /// <param name="valueFormatter">
        /// The value formatter.
        /// </param>
        /// <param name="waitForProgressFinished">
        /// </param>
        /// <param name="isAlwaysAnim">
        /// Can action continue progress from value with target value or not
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        public AbstractIntervalAction CreateAnimateTextProgressAction(string objectId, double fromValue, double toValue, int duration, IValueFormatter valueFormatter, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            // Zero is allowed; only negative durations are rejected.
            if (duration < 0)
            {
                throw new ArgumentException($"Parameter '{nameof(duration)}' can't be less than zero.");
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            if (resourceObject == null)
            {
                throw new InvalidOperationException($"There is no object with id '{objectId}'.");
            }

            // The node is resolved once here, so the action keeps that instance even if the
            // resource changes later.
            return new AnimateTextProgressAction(resourceObject, fromValue, toValue, duration, valueFormatter ?? _defaultValueFormatter, waitForProgressFinished, isAlwaysAnim, updateOnEnd);
        }

        /// <summary>
        /// Create change text action.
        /// </summary>
        /// <param name="objectId">
        /// The object id.
        /// </param>
        /// <param name="text">
        /// The text.
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'objectId' can not be empty.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'text' can not be null.
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// There is no object with specified id.
        /// </exception>
        public AbstractIntervalAction CreateChangeTextAction(string objectId, string text)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            if (text == null)
            {
                throw new ArgumentException($"Parameter '{nameof(text)}' can't be null.");
            }

            var resourceObject = _resourceProvider.GetObjectById<AbstractNode>(objectId);
            if (resourceObject == null)
            {
                throw new InvalidOperationException($"There is no object with id '{objectId}'.");
            }

            // The wrapper only returns the node already found; it does no further lookup when the
            // action runs.
            Func<AbstractNode> resourceProvider = () => resourceObject;
            return new ChangeTextAction(text, resourceProvider, false);
        }

        /// <summary>
        /// Create change text action from resource.
        /// </summary>
        /// <param name="sourceObjectId">
        /// The source object id.
        /// </param>
        /// <param name="targetObjectId">
        /// The target object id.
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        public virtual AbstractIntervalAction CreateChangeTextFromResourceAction(string sourceObjectId, string targetObjectId, params string[] values)
        {
            // Virtual placeholder that returns an empty action; subclasses may supply the real
            // behaviour.
            return new EmptyIntervalAction(0);
        }
        #endregion
    }
}
