/*
 * Applies icon replacement events on the environment's single reel engine, ignoring each icon's
 * game field index. For each non-empty DTO, a replace-by-positions command turns the listed
 * positions into the target icon. Every event then goes on to the base handler.
 */
using System.Linq;

using Core.Controllers.Infra.Events;

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Events;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components
{
    public class IconReplacementSingleEngineComponent : SlotComponentBase
    {
        protected override bool HandleEvent(IEvent e)
        {
            if (e is IconReplacementEvent replacementEvent)
            {
                foreach (var processorDto in replacementEvent.IconReplacementDtos)
                {
                    // A DTO with no source icons would give an empty position array, so it is
                    // skipped.
                    if (processorDto.SourceIcons.Count <= 0)
                    {
                        continue;
                    }

                    var command = new ReplaceIconEntitiesByPositionsCommand(GameEnvironment.ReelEngine,
                        processorDto.TargetIconsId,
                        processorDto.SourceIcons.Select(i => i.Position).ToArray());
                    
                    command.Execute();
                }
            }

            return base.HandleEvent(e);
        }
    }
}
