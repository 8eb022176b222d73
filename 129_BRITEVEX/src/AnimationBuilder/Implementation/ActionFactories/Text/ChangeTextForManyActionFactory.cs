namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories.Text
{
    #region using

    using System;
    using System.Collections.Generic;

    using Monosyne.Actions.Interval;
    using Monosyne.Scene.V3;

    using BRITEVEX.AnimationActions.Text;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;
    using BRITEVEX.TextValueFormatter.Contracts;
    using BRITEVEX.TextValueFormatter.Implementation.Container;

    #endregion

    /// <summary>
    /// Text factory that changes the text of every object sharing an id; progress animation is
    /// handed to the inner factory.
    /// </summary>
    public class ChangeTextForManyActionFactory : ITextActionFactory
    {
        #region Fields
        
        private readonly IResourceProvider _resourceProvider;
        
        /// <summary>
        /// Not null-checked; CreateAnimateTextProgressAction throws if it was given null.
        /// </summary>
        private readonly ITextActionFactory _textActionFactory;
        #endregion

        #region Constructors
        
        public ChangeTextForManyActionFactory(IResourceProvider resourceProvider, ITextActionFactory textActionFactory)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException($"Parameter '{nameof(resourceProvider)}' can't be null.");
            }
            _resourceProvider = resourceProvider;
            _textActionFactory = textActionFactory;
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
        /// The wait for animation finished.
        /// </param>
        /// <param name="isAlwaysAnim">
        /// Can action continue progress from value with target value or not
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        public AbstractIntervalAction CreateAnimateTextProgressAction(string objectId, double fromValue, double toValue, int duration, IValueFormatter valueFormatter, bool waitForProgressFinished = true, bool isAlwaysAnim = false, bool updateOnEnd = true)
        {
            return _textActionFactory.CreateAnimateTextProgressAction(objectId, fromValue, toValue, duration, valueFormatter,
                waitForProgressFinished, isAlwaysAnim, updateOnEnd);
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

            var objects = _resourceProvider.GetAllObjectsById<AbstractNode>(objectId);
            // An empty list passes this check and yields a series with no steps, which changes
            // nothing.
            if (objects == null)
            {
                throw new InvalidOperationException($"There is no objects with id '{objectId}'.");
            }

            List<AbstractIntervalAction> actions = new List<AbstractIntervalAction>(objects.Count);
            foreach (var resourceObject in objects)
            {
                // Each closure captures its own loop variable, so every action targets a different
                // object.
                Func<AbstractNode> resourceProvider = () => resourceObject;
                actions.Add(new ChangeTextAction(text, resourceProvider, false));                
            }

            return new AnimationActions.QuickSeriesAction(actions, true);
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
        public AbstractIntervalAction CreateChangeTextFromResourceAction(string sourceObjectId, string targetObjectId, params string[] values)
        {
            // Does nothing; it returns an empty zero-length action and ignores all arguments.
            return new EmptyIntervalAction(0);
        }
        #endregion
    }
}
