/*
 * Builds the icon-animation model from a response. It takes the response icons on the configured
 * game fields whose ids are in the animated list, keeps those the predicate accepts, and returns
 * them in a DTO that also serves as the view DTO.
 */
using System.Collections.Generic;
using System.Linq;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsAnimationFeature
{
    internal class IconsAnimationFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly int[] _gameFieldIndexes = new int[] { 0 };
        private readonly int[] _animateIconsIds;
        private readonly IIconPredicate _iconPredicate;

        public IconsAnimationFeatureDataBuilder(int[] animateIconsIds,
            int[] gameFieldIndexes = null,
            IIconPredicate iconPredicate = null)
        {
            _animateIconsIds = animateIconsIds;
            // A null predicate is replaced by DefaultIconPredicate, so Evaluate never runs on
            // null.
            _iconPredicate = iconPredicate ?? new DefaultIconPredicate();
            if (gameFieldIndexes != null)
            {
                _gameFieldIndexes = gameFieldIndexes;
            }
        }

        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var icons = featureContext.CurrentResponse.Icons.ByGameFields(_gameFieldIndexes)
                .ByIconIds(_animateIconsIds).ToList();
            var filteredIcons = new List<ReelLinePositionIconInfo>();
            foreach (var icon in icons)
            {
                // The whole current response is passed along, so a predicate can judge an icon by
                // other data in the response.
                if (_iconPredicate.Evaluate(icon, featureContext.CurrentResponse))
                {
                    filteredIcons.Add(icon);
                }
            }
            return new IconsAnimationModelDto(filteredIcons);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            // Returns the same object, which works because IconsAnimationModelDto implements both
            // DTO interfaces.
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
