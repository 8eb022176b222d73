/*
 * Applies icon replacement events when there are several reel engines. Each DTO is sent to the
 * engine at the game field index of its first source icon, where a replace-by-positions command
 * turns the DTO's positions into the target icon. Every event, including replacement events after
 * they are applied, then goes on to the base handler.
 */
using System.Linq;

using Core.Controllers.Infra.Events;

using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Events;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.EntityReplacement;

namespace BRITEVEX.Machines.Slots.Games.Common.IconReplacement.Components
{
    public class IconReplacementMultiEngineComponent : SlotComponentBase
    {
        private readonly DefaultMultiEngineReelEngineComponent _reelEngineComponent;

        public IconReplacementMultiEngineComponent(DefaultMultiEngineReelEngineComponent reelEngineComponent)
        {
            _reelEngineComponent = reelEngineComponent;
        }

        protected override bool HandleEvent(IEvent e)
        {
            if (e is IconReplacementEvent replacementEvent)
            {
                foreach (var processorDto in replacementEvent.IconReplacementDtos)
                {
                    // Empty DTOs are skipped, which also keeps the first-icon lookup below in
                    // range.
                    if (processorDto.SourceIcons.Count <= 0)
                    {
                        continue;
                    }

                    // The builder puts only icons of one game field into a DTO, so the first
                    // icon's index stands for all of them.
                    var reelEngine = _reelEngineComponent.ReelEngines[processorDto.SourceIcons[0].GameFieldIndex];

                    var command = new ReplaceIconEntitiesByPositionsCommand(reelEngine,
                        processorDto.TargetIconsId,
                        processorDto.SourceIcons.Select(i => i.Position).ToArray());

                    command.Execute();
                }
            }

            return base.HandleEvent(e);
        }
    }
}
