/*
 * Configures the same icon-animation feature as its base but plays a named animation. It stores
 * the name and overrides only the action source, passing the base's sound flag along with the
 * name.
 */
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature
{
    internal class IconAnimationWithCustomNameFeatureSet : IconAnimationFeatureSet
    {
        private readonly string _animationName;

        /// <summary>
        /// No additional detectors are passed to the base, so this feature is always detected by
        /// the icon detector alone.
        /// </summary>
        public IconAnimationWithCustomNameFeatureSet(int[] animateIconsIds,
            string animationName,
            int[] gameFieldIndexes = null,
            bool shouldPlayIconSound = false,
            IIconPredicate iconPredicate = null) : base(animateIconsIds, gameFieldIndexes, shouldPlayIconSound, iconPredicate)
        {
            _animationName = animationName;
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new IconsAnimationFeatureActionSource(ShouldPlayIconSound, _animationName);
        }
    }
}
