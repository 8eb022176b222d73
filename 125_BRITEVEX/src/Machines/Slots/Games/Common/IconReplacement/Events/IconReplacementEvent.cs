/*
 * The event carrying the replacement groups. The list passed in is stored by reference, so later
 * changes to it show through this field.
 */
using System.Collections.Generic;
using Core.Controllers.Infra.Events;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Dtos;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Events
{
    public class IconReplacementEvent : IEvent
    {
        public readonly IReadOnlyList<IconReplacementDto> IconReplacementDtos;

        public IconReplacementEvent(List<IconReplacementDto> iconReplacementDtos)
        {
            IconReplacementDtos = iconReplacementDtos;
        }
    }
}
