/*
 * Configures an icon-animation feature by building its three parts from one set of settings: a
 * detector, a data builder and an action source. The icon ids and game field indexes go unchanged
 * to both the detector and the data builder, so detection and the animated icons use the same ids
 * and fields. The predicate reaches only the data builder, and the sound flag reaches only the
 * action source.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature
{
    public class IconAnimationFeatureSet : FeatureSetBase
    {
        /// <summary>
        /// Protected so that a subclass building its own action source can pass the same sound flag
        /// on.
        /// </summary>
        protected readonly bool ShouldPlayIconSound;

        /// <summary>
        /// Kept when the constructor gets null, so by default only game field 0 is checked and
        /// animated.
        /// </summary>
        private readonly int[] _gameFieldIndexes = new int[] { 0 };
        private readonly int[] _animateIconsIds;
        private readonly IIconPredicate _iconPredicate;
        private readonly List<FeatureDetectorBase> _additionalDetectors;

        public IconAnimationFeatureSet(int[] animateIconsIds,
            int[] gameFieldIndexes = null,
            bool shouldPlayIconSound = false,
            IIconPredicate iconPredicate = null,
            List<FeatureDetectorBase> additionalDetectors = null)
        {
            _animateIconsIds = animateIconsIds;
            ShouldPlayIconSound = shouldPlayIconSound;
            _iconPredicate = iconPredicate;
            _additionalDetectors = additionalDetectors;
            if (gameFieldIndexes != null)
            {
                _gameFieldIndexes = gameFieldIndexes;
            }
        }

        public override string Id
        {
            get { return "IconAnimationFeature"; }
        }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // With extra detectors, the icon detector is appended to the supplied list itself, and
            // every detector in it must report true. Without them, the icon detector alone
            // decides.
            if (_additionalDetectors != null)
            {
                _additionalDetectors.Add(new IconsDetector(_animateIconsIds, _gameFieldIndexes));
                return new CompositeFeatureDetector(_additionalDetectors.ToArray(), ConditionMode.AllReturnTrue);
            }
            return new IconsDetector(_animateIconsIds, _gameFieldIndexes);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new IconsAnimationFeatureDataBuilder(_animateIconsIds, _gameFieldIndexes, _iconPredicate);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new IconsAnimationFeatureActionSource(ShouldPlayIconSound);
        }
    }
}
