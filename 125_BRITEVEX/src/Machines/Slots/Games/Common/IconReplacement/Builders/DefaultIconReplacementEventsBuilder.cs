/*
 * Turns the icons of a retrigger context into one icon replacement event. For each configuration
 * it picks the context icons whose id is among the configuration's source icons and whose game
 * field index equals its engine id. Each configuration that matched anything yields one DTO with
 * those icons and the target icon. The event is returned even when no configuration matched, in
 * which case its list is empty.
 */
using System.Collections.Generic;
using System.Linq;

using Core.Controllers.Infra.Events;

using Linq.Extras;

using BRITEVEX.Machines.Slots.Games.Common.RetriggerEventsSystem;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Dtos;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Events;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Builders
{
    public class DefaultIconReplacementEventsBuilder : IRetriggerEventsBuilder
    {
        public IReadOnlyList<IconReplacementBuilderConfiguration> ReplaceConfigurations;

        public DefaultIconReplacementEventsBuilder(IReadOnlyList<IconReplacementBuilderConfiguration> replaceConfigurations)
        {
            ReplaceConfigurations = replaceConfigurations;
        }

        public IEvent Build(RetriggerEventContext context)
        {
            var iconReplacementInfo = new List<IconReplacementDto>();

            foreach (IconReplacementBuilderConfiguration replaceConfiguration in ReplaceConfigurations)
            {
                // For example, a configuration with engine 1, sources {3, 4} and target 9, given
                // icons (field 1, id 3), (field 0, id 4) and (field 1, id 4), keeps the first and
                // third and yields one DTO with target 9.
                List<Features.Dto.Icons.ReelLinePositionIconInfo> usingIcons = context.Icons.Where(
                        i => replaceConfiguration.SourceIcons.IndexOf(i.IconId) > -1 &&
                             i.GameFieldIndex == replaceConfiguration.ReelEngineId)
                    .ToList();
                
                if(usingIcons.Count > 0)
                {
                    iconReplacementInfo.Add(new IconReplacementDto(usingIcons, replaceConfiguration.TargetIcon));
                }
            }

            return new IconReplacementEvent(iconReplacementInfo);
        }
    }
    
    /// <summary>
    /// One replacement rule: on the engine with this id, icons with any of the source ids become
    /// the target icon.
    /// </summary>
    public class IconReplacementBuilderConfiguration
    {
        public readonly int ReelEngineId;
        public readonly IReadOnlyList<int> SourceIcons;
        public readonly int TargetIcon;
        
        public IconReplacementBuilderConfiguration(int reelEngineId, IReadOnlyList<int> sourceIcons, int targetIcon)
        {
            ReelEngineId = reelEngineId;
            SourceIcons = sourceIcons;
            TargetIcon = targetIcon;
        }
    }
}
