/*
 * Builds the model for an icon-replacement feature, with one IconReplacementDto per configuration
 * in configuration order. For each configuration it takes the response icons on the
 * configuration's ReelEngineId game field whose ids are among its source icons. It keeps those the
 * predicate accepts and pairs them with the configuration's target icon. The result doubles as the
 * view DTO.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using BRITEVEX.Machines.Slots.Games.Common.Features.Abstract;
using BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsPredicate;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Dtos;

namespace BRITEVEX.Machines.Slots.Games.Common.Features.CompositeIconsFeatures.IconsDrawIdChangeFeature
{
    internal class IconsDrawIdChangeFeatureDataBuilder : FeatureDataBuilderBase
    {
        private readonly IconReplacementBuilderConfiguration[] _iconReplacementBuilderConfigurations;
        private readonly IIconPredicate _iconPredicate;

        public IconsDrawIdChangeFeatureDataBuilder(IconReplacementBuilderConfiguration[] iconReplacementBuilderConfigurations, IIconPredicate iconPredicate = null)
        {
            _iconReplacementBuilderConfigurations = iconReplacementBuilderConfigurations;
            // A null predicate becomes DefaultIconPredicate, so Evaluate is always called on an
            // object.
            _iconPredicate = iconPredicate ?? new DefaultIconPredicate();
        }


        public override IFeatureModelDto CustomCalculateModelDto(IResponseFeatureContext featureContext)
        {
            var replacementsDtos = new List<IconReplacementDto>();
            foreach (var iconReplacementBuilderConfiguration in _iconReplacementBuilderConfigurations)
            {
                // ReelEngineId is used as the game field index, wrapped in a one-element array.
                List<ReelLinePositionIconInfo> icons = featureContext.CurrentResponse.Icons.ByGameFields(new[] { iconReplacementBuilderConfiguration.ReelEngineId })
                    .ByIconIds(iconReplacementBuilderConfiguration.SourceIcons.ToArrayOrSelf()).ToListOrSelf();
                var filteredIcons = new List<ReelLinePositionIconInfo>();
                foreach (var icon in icons)
                {
                    if (_iconPredicate.Evaluate(icon, featureContext.CurrentResponse))
                    {
                        filteredIcons.Add(icon);
                    }
                }
                // The DTO is added even when no icon passes. For example, take two configurations
                // where the first matches no icons and the second matches three, one of which the
                // predicate rejects. They give two DTOs, the first empty and the second with two
                // icons.
                replacementsDtos.Add(new IconReplacementDto(filteredIcons, iconReplacementBuilderConfiguration.TargetIcon));
            }
            return new IconsDrawIdChangeFeatureModelDto(replacementsDtos);
        }

        public override IFeatureViewDto CustomCalculateViewDto(IFeatureModelDto featureModelDto)
        {
            return (IFeatureViewDto)featureModelDto;
        }
    }
}
