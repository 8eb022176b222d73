namespace BRITEVEX.AnimationBuilder.Implementation.ActionFactories
{
    #region using

    using System;
    using System.Collections.Generic;

    using Monosyne.Actions;
    using Monosyne.Actions.Interval;

    using BRITEVEX.AnimationActions.SectorWheelRotationAnimation;
    using BRITEVEX.AnimationBuilder.Contracts.ActionFactories;
    using BRITEVEX.AnimationBuilder.Contracts.ResourceProvider;

    #endregion

    /// <summary>
    /// Starts, stops and initializes prize wheels, keeping one rotation animation per object id for
    /// the life of the factory.
    /// </summary>
    public class WheelActionFactory : Contracts.ActionFactories.IWheelActionFactory
    {
        #region Fields

        /// <summary>
        /// An object that provides doc resources.
        /// </summary>
        private readonly IResourceProvider _resourceProvider;

        /// <summary>
        /// Sector wheel animation factories.
        /// </summary>
        private readonly IDictionary<string, ISectorWheelRotationAnimationFactory> _sectorWheelRotationAnimationFactories;

        /// <summary>
        /// Sector wheel animations.
        /// </summary>
        private readonly IDictionary<string, SectorWheelRotationAnimation> _sectorWheelRotationAnimations;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WheelActionFactory"/> class.
        /// </summary>
        /// <param name="resourceProvider">
        /// A resource provider.
        /// </param>
        /// <param name="sectorWheelRotationAnimationFactories">
        /// Sector wheel animation factories.
        /// </param>
        /// <exception cref="System.ArgumentException">
        /// Parameter 'resourceProvider' can't be null.
        /// </exception>
        public WheelActionFactory(IResourceProvider resourceProvider,
            IDictionary<string, ISectorWheelRotationAnimationFactory> sectorWheelRotationAnimationFactories)
        {
            if (resourceProvider == null)
            {
                throw new ArgumentException($"Parameter '{nameof(resourceProvider)}' can't be null.");
            }
            _resourceProvider = resourceProvider;

            // Not null-checked; every method except Stop reads it and throws if it is null.
            _sectorWheelRotationAnimationFactories = sectorWheelRotationAnimationFactories;
            _sectorWheelRotationAnimations = new Dictionary<string, SectorWheelRotationAnimation>();
        }

        #endregion

        #region Implementation of IWheelActionFactory

        /// <summary>
        /// Start wheel animation.
        /// </summary>
        /// <param name="objectId">
        /// Object id.
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Wheel animation doesn't exist.
        /// </exception>
        public AbstractIntervalAction Start(string objectId)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            if (!_sectorWheelRotationAnimationFactories.ContainsKey(objectId))
            {
                throw new ArgumentException($"There is no wheel providers with id '{objectId}'.");
            }

            // Start creates the animation with start sector 0 if Init has not run, so Start
            // followed later by Init for the same id throws.
            if (!_sectorWheelRotationAnimations.ContainsKey(objectId))
            {
                SectorWheelRotationAnimation animation = _sectorWheelRotationAnimationFactories[objectId].Create(_resourceProvider, 0);
                _sectorWheelRotationAnimations.Add(objectId, animation);
            }

            // The spin direction comes from the animation itself, so Start never overrides it.
            return new StartSectorWheelRotationAction(_sectorWheelRotationAnimations[objectId], _sectorWheelRotationAnimations[objectId].IsClockwise ? CommonViews.Rotation.WheelSpinDirection.ClockWise : CommonViews.Rotation.WheelSpinDirection.CounterClockWise);
        }

        /// <summary>
        /// Stop wheel animation.
        /// </summary>
        /// <param name="objectId">
        /// Object id.
        /// </param>
        /// <param name="sectorIndex">
        /// Wheel sector for stopping.
        /// </param>
        /// <returns>
        /// Created action.
        /// </returns>
        /// <exception cref="ArgumentException">
        /// Parameter 'objectId' can't be null or empty.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// Wheel animation doesn't exist.
        /// </exception>
        public AbstractIntervalAction Stop(string objectId, int sectorIndex)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            // Stop only works after Start or Init has stored the animation for this id.
            if (!_sectorWheelRotationAnimations.ContainsKey(objectId))
            {
                throw new ArgumentException($"There is no wheel with id '{objectId}' for stopping.");
            }

            return new WaitStopSectorWheelRotationAction(_sectorWheelRotationAnimations[objectId], sectorIndex);
        }

        public AbstractIntervalAction Init(string objectId, int startSectorIndex)
        {
            if (string.IsNullOrEmpty(objectId))
            {
                throw new ArgumentException($"Parameter '{nameof(objectId)}' can't be null or empty.");
            }

            if (!_sectorWheelRotationAnimationFactories.ContainsKey(objectId))
            {
                throw new ArgumentException($"There is no wheel providers with id '{objectId}'.");
            }

            // Init is allowed only once per id; a later call throws once an earlier Init action
            // has run or Start has been called for the id.
            if (_sectorWheelRotationAnimations.ContainsKey(objectId))
            {
                throw new InvalidOperationException("Wheel animation " + objectId + " already exist and cannot be initialized!");
            }

            // The animation is created when the action runs, not now, so the duplicate check above
            // does not see it until then; one that Start or another Init stored meanwhile is kept.
            Action init = () =>
            {
                var animation = _sectorWheelRotationAnimationFactories[objectId].Create(_resourceProvider, startSectorIndex);
                _sectorWheelRotationAnimations.TryAdd(objectId, animation);
            };

            return new FuncIntervalAction(init);
        }
        #endregion
    }
}
