/*
 * Supplies the per-reel action builders that start, stop and wait for icon reels in a multi-engine
 * layout, and that stop anticipation highlights. Each reel-level method turns the reel's linear
 * ReelNumber into x and y. It uses the ReelCount of the engine picked by the DTO's
 * ReelEngineIndex, then builds a single action aimed at that engine's icon render object. The same
 * index selects both the reel config and the render object, so the two lists must line up engine
 * by engine. StopHighlightFunc takes its reels from the anticipation config rather than from the
 * current reel.
 */
using System.Collections.Generic;
using EventBus;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Actions.ActionBuilders;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.IconReels;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.IconReels;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.IconReels.ActionBuilders;

namespace BRITEVEX.Machines.Games.Game520.Slot.ActionSourceComponent
{
    internal class GrandSumoIconMultiReelActionSourceComponent : IconMultiReelActionSourceComponent
    {
        #region Private Fields

        /// <summary>
        /// Read by every reel-level override to find the ReelCount of the engine being animated.
        /// </summary>
        private readonly MultiEngineReelConfigComponent _configComponent;
        private readonly MultiEngineIconRenderObjectComponent _multiEngineIconRenderObjectComponent;

        #endregion

        #region Constructor

        public GrandSumoIconMultiReelActionSourceComponent(
            MultiEngineReelConfigComponent configComponent,
            MultiEngineIconRenderObjectComponent multiEngineIconRenderObjectComponent,
            IEventBusService eventBusService)
            : base(configComponent, multiEngineIconRenderObjectComponent)
        {
            _configComponent = configComponent;
            _multiEngineIconRenderObjectComponent = multiEngineIconRenderObjectComponent;
        }

        #endregion

        public override IIntervalActionBuilder[] StartReelFunc(
            EngineReelsStartAnimationDto engineReelsStartAnimationDto,
            ReelStartAnimationInfo previousReelStartAnimationInfo,
            ReelStartAnimationInfo currentReelStartAnimationInfo,
            ReelStartAnimationInfo nextReelStartAnimationInfo)
        {
            int x, y;
            // The grid width for this split is the ReelCount of this engine, so ReelNumber is read
            // as a position inside that engine's grid and not across all engines.
            LinearMatrixUtils.GetPositionFromLinearIndex(
                currentReelStartAnimationInfo.Reel.ReelNumber,
                _configComponent.ReelConfigs[engineReelsStartAnimationDto.ReelEngineIndex].ReelCount,
                out x, out y);

            // The render object is cast with as, so one that does not implement IIconReelControl
            // gives null here. y also selects which entry of ReelIcons to start with, and only the
            // vertical part of the reel speed is passed.
            return new IIntervalActionBuilder[] {
                new StartIconReelActionBuilder((object) _multiEngineIconRenderObjectComponent
                        .IconRenderObjects[engineReelsStartAnimationDto.ReelEngineIndex] as IIconReelControl,
                    x, y,
                    currentReelStartAnimationInfo.Reel.ReelIcons[y],
                    currentReelStartAnimationInfo.Reel.Speed.Y)
            };
        }

        public override IIntervalActionBuilder[] StopReelFunc(
            EngineReelsStopAnimationDto engineReelsStopAnimationDto,
            ReelStopAnimationInfo previousReelStopAnimationInfo,
            ReelStopAnimationInfo currentReelStopAnimationInfo,
            ReelStopAnimationInfo nextReelStopAnimationInfo)
        {
            int x, y;
            LinearMatrixUtils.GetPositionFromLinearIndex(
                currentReelStopAnimationInfo.Reel.ReelNumber,
                _configComponent.ReelConfigs[engineReelsStopAnimationDto.ReelEngineIndex].ReelCount,
                out x,
                out y);

            // Uses the same mapping as StartReelFunc; the stop action gets the icon at index y of
            // the reel's ReelIcons.
            return new IIntervalActionBuilder[] {
                new StopIconReelActionBuilder((object) _multiEngineIconRenderObjectComponent
                        .IconRenderObjects[engineReelsStopAnimationDto.ReelEngineIndex] as IIconReelControl, x, y,
                    currentReelStopAnimationInfo.Reel.ReelIcons[y])
            };
        }

        public override IIntervalActionBuilder[] WaitReelStoppedFunc(
            EngineReelsStopAnimationDto engineReelsStopAnimationDto,
            ReelStopAnimationInfo previousReelStopAnimationInfo,
            ReelStopAnimationInfo currentReelStopAnimationInfo,
            ReelStopAnimationInfo nextReelStopAnimationInfo)
        {
            int x, y;
            LinearMatrixUtils.GetPositionFromLinearIndex(
                currentReelStopAnimationInfo.Reel.ReelNumber,
                _configComponent.ReelConfigs[engineReelsStopAnimationDto.ReelEngineIndex].ReelCount,
                out x,
                out y);

            // Waiting uses the render object's IIconReelFeedback side and needs only the cell
            // position, with no icon.
            return new IIntervalActionBuilder[] {
                new WaitIconReelStoppedIntervalActionBuilder((object) _multiEngineIconRenderObjectComponent
                        .IconRenderObjects[engineReelsStopAnimationDto.ReelEngineIndex] as IIconReelFeedback,
                    x, y)
            };
        }

        public override IIntervalActionBuilder[] StopHighlightFunc(
            EngineReelsStartAnimationDto engineReelsStartAnimationDto,
            ReelStartAnimationInfo previousReelStartAnimationInfo,
            ReelStartAnimationInfo currentReelStartAnimationInfo,
            ReelStartAnimationInfo nextReelStartAnimationInfo)
        {
            // With no anticipator there is nothing to stop, so an empty array is returned and no
            // highlight action is queued.
            if (engineReelsStartAnimationDto.AnticipatorActivator == null)
            {
                return Core.Utils.Array<IIntervalActionBuilder>.Empty;
            }

            var list = new List<IIntervalActionBuilder>();
            // The reels to un-highlight come from the anticipation config, not from the current
            // reel, so every call with the same DTO yields the same set.
            var anticipationReelNumbers = ReelsStartAnimationDtoAnalyzer.
                GetAnticipatingReelNumbersInConfig(engineReelsStartAnimationDto.AnticipationConfig);

            list.Add(new StopReelHighlightIntervalActionBuilder(engineReelsStartAnimationDto.AnticipatorActivator,
                anticipationReelNumbers, -1));

            return list.ToArray();
        }
    }
}
