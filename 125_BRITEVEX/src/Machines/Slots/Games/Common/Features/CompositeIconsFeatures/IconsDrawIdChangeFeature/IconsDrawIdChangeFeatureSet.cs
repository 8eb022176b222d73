/*
 * Configures an icon-replacement feature from a detector for the detect ids, a data builder for
 * the replacement configurations and predicate, and an action source. The detect ids and the
 * replacement source icons are separate inputs, so what triggers the feature need not match what
 * is replaced.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Detectors;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature
{
    public class IconsDrawIdChangeFeatureSet : FeatureSetBase
    {
        private readonly IconReplacementBuilderConfiguration[] _changeIconIds;
        private readonly IIconPredicate _iconPredicate;
        private readonly int[] _detectIconsIds;
        private readonly List<FeatureDetectorBase> _additionalDetectors;
        public IconsDrawIdChangeFeatureSet(int[] detectIconsIds, IconReplacementBuilderConfiguration[] changeIconIds, string featureId = "IconsDrawIdChangeFeature", IIconPredicate iconPredicate = null, List<FeatureDetectorBase> additionalDetectors = null) : base()
        {
            // The getter-only Id is assigned here, so each instance reports the id it was built
            // with.
            Id = featureId;
            _detectIconsIds = detectIconsIds;
            _changeIconIds = changeIconIds;
            _iconPredicate = iconPredicate;
            _additionalDetectors = additionalDetectors;
        }

        public override string Id { get; }

        protected override FeatureDetectorBase CreateFeatureDetector()
        {
            // Extra detectors get the icon detector appended to the supplied list, and all must
            // report true together with it. This detector receives only the ids, with no game
            // field indexes.
            if (_additionalDetectors != null)
            {
                _additionalDetectors.Add(new IconsDetector(_detectIconsIds));
                return new CompositeFeatureDetector(_additionalDetectors.ToArray( ), ConditionMode.AllReturnTrue);
            }
            return new IconsDetector(_detectIconsIds);
        }

        protected override FeatureDataBuilderBase CreateFeatureDataBuilder()
        {
            return new IconsDrawIdChangeFeatureDataBuilder(_changeIconIds, _iconPredicate);
        }

        protected override FeatureActionSourceBase CreateFeatureActionSource()
        {
            return new IconsDrawIdChangeFeatureActionSource();
        }
    }
}
