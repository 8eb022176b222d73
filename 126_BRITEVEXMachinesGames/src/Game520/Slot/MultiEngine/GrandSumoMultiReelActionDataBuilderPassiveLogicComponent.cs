/*
 * Adds a stop-time reel acceleration while the GrandSumoGong feature is available, and otherwise
 * falls back to the base acceleration. The feature id and the acceleration sound node id come from
 * the configuration given through SetConfig. Those values are read only when a feature event DTO
 * is present.
 */
using System.Collections.Generic;
using BRITEVEX.Machines.Slots.Games.Common.Features.FeatureEvent;
using System.Linq;
using JetBrains.Annotations;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Providers;

namespace BRITEVEX.Machines.Games.Game520.Slot.MultiEngine
{
    internal class GrandSumoMultiReelActionDataBuilderPassiveLogicComponent : CashSlotMultiReelActionDataBuilderPassiveLogicComponent
    {
        /// <summary>
        /// This value and AccelerationTime are passed unchanged to AccelerationInfo as its time and
        /// duration arguments, in that class's units.
        /// </summary>
        private const int AccelerationDuration = 300;
        private const int AccelerationTime = 20;
        [CanBeNull] private ISlotComponents520Configuration _configuration;

        public GrandSumoMultiReelActionDataBuilderPassiveLogicComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent, MultiEngineReelConfigComponent multiEngineReelConfigComponent,
            MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase,
            MultiEngineIconModelComponent multiEngineIconModelComponent) : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent,
            multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase, multiEngineIconModelComponent)
        {
        }

        public void SetConfig(ISlotComponents520Configuration configuration)
        {
            _configuration = configuration;
        }

        protected override ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos,
            ReelStopAnimationInfo.ReelInfo reelInfo, ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo,
            ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelsActionsContext context)
        {
            ReelStopAnimationInfo.AccelerationInfo accelerationInfo = null;
            // The null check comes first, so without a feature event DTO the configuration is not
            // touched and the base result is used.
            if (FeaturesEventDto != null &&
                FeaturesEventDto.IsFeatureAvailable(_configuration.GrandSumoGong))
            {
                var sound = GetSoundByName(_configuration.ReelAccelerationSoundNodeId);
                // The speed vector is vertical only: x is 0 and y is the anticipated spin speed
                // from the context's anticipation config.
                accelerationInfo = new ReelStopAnimationInfo.AccelerationInfo(new Vector2D(0, context.AnticipationConfig.AnticipatedSpinSpeed), AccelerationTime,
                    AccelerationDuration, sound);
            }

            // Null here means the gong branch did not run, so the base decides the acceleration.
            return accelerationInfo ?? base.CreateStopReelAccelerationInfo(reelStopAnimationInfos, reelInfo, triggerIconInfo, highlightInfo, context);
        }

        private SoundPlayerNode GetSoundByName(string name)
        {
            // Takes the first SoundPlayerNode found under the node with that id; First throws
            // InvalidOperationException when there is none.
            return GameEnvironment.Sounds.FindById<AbstractNode>(name).FindByType<SoundPlayerNode>().First();
        }
    }
}
