/*
 * Immutable bundle of what an anticipator needs at initialization: resource configs, two reference
 * render objects (one named for background), game field geometry, reel positions, a holder node, a
 * source node and the slot event dispatcher. Each readonly field keeps the reference given to the
 * constructor, and nothing is copied or checked.
 */
using System.Collections.Generic;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.ReferenceAnticipators;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Data;
using BRITEVEX.Machines.Slots.Games.Common.SlotState.Dto;
using BRITEVEX.SlotEventDispatcher;

namespace BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic
{
    public class BaseAnticipatorInitContext 
    {
        public readonly IReadOnlyList<AnticipationResourceConfig> AnticipationResourceConfigs;
        public readonly ReferenceAnticipatorsRenderObject ReferenceAnticipatorsRenderObject;
        public readonly ReferenceAnticipatorsRenderObject ReferenceBackgroundAnticipatorsRenderObject;
        public readonly IReadOnlyList<GameFieldGeometryModel> GameFieldGeometryModel;
        public readonly PositionOnReelsDto PositionOnReelsDto;
        public readonly AbstractNode AnticipatorHolder;
        public readonly AbstractNode SceneObjectSource;
        public readonly ISlotEventDispatcher EventDispatcher;
        
        /// <summary>
        /// Arguments map one to one onto the fields in declaration order, and null is accepted for
        /// any of them.
        /// </summary>
        public BaseAnticipatorInitContext(
            IReadOnlyList<AnticipationResourceConfig> anticipationResourceConfigs,
            ReferenceAnticipatorsRenderObject referenceAnticipatorsRenderObject,
            ReferenceAnticipatorsRenderObject referenceBackgroundAnticipatorsRenderObject,
            IReadOnlyList<GameFieldGeometryModel> gameFieldGeometryModel,
            PositionOnReelsDto positionOnReelsDto,
            AbstractNode anticipatorHolder,
            AbstractNode sceneObjectSource,
            ISlotEventDispatcher eventDispatcher)
        {
            AnticipationResourceConfigs = anticipationResourceConfigs;
            ReferenceAnticipatorsRenderObject = referenceAnticipatorsRenderObject;
            ReferenceBackgroundAnticipatorsRenderObject = referenceBackgroundAnticipatorsRenderObject;
            GameFieldGeometryModel = gameFieldGeometryModel;
            PositionOnReelsDto = positionOnReelsDto;
            AnticipatorHolder = anticipatorHolder;
            SceneObjectSource = sceneObjectSource;
            EventDispatcher = eventDispatcher;
        }
    }
}
