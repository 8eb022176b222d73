/*
 * Builds reel start and stop animation data for each active engine, leaving cells that hold sticky
 * icons out of the set of spinning reels. Both calculate methods walk the response holder's
 * active-engine flags, store the current index in _engineIndex and build a DTO per engine. They
 * add null for inactive engines, so the resulting arrays stay aligned with engine indexes.
 * GetReelsIndexes uses _engineIndex to map global sticky positions onto that engine's cells and
 * returns every other cell index.
 */
using System.Collections.Generic;
using System.Linq;
using Linq.Extras;
using Monosyne.Ext;
using BRITEVEX.Machines.Games.Game520.Slot.MultiEngine;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Base;
using BRITEVEX.Machines.Slots.Games.Common.Commands.Icon;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StartReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Games.Game520.Slot.MultiEngine
{
    internal class GrandSumoIconMultiReelComponent : CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent
    {
        protected readonly MultiEngineResponseHolderComponent _multiEngineResponseHolderComponent;
        /// <summary>
        /// Shared by both calculate loops and GetReelsIndexes; GetReelsIndexes uses whichever
        /// engine index a loop assigned last.
        /// </summary>
        private int _engineIndex;

        public GrandSumoIconMultiReelComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            MultiEngineReelEngineComponent multiEngineReelEngineComponent, MultiEngineReelConfigComponent multiEngineReelConfigComponent,
            MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase,
            MultiEngineIconModelComponent multiEngineIconModelComponent) : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent,
            multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase, multiEngineIconModelComponent)
        {
            _multiEngineResponseHolderComponent = multiEngineResponseHolderComponent;
        }

        protected override List<int> GetReelsIndexes(SpinResponseEx response)
        {
            var result = new List<int>();
            // Sticky positions come in a global numbering. Only those listed for this engine in
            // PositionsByGameFieldId are kept, each converted to its index in that list. Example:
            // with the list [10, 11, 12] and sticky icons at 11 and 40, only 11 survives and
            // becomes 1.
            var stickyReelIndexes = new BRITEVEX.Machines.Slots.Games.Common.Commands.Icon.GetStickyIconsCommand(response)
                .GetCommandResult()
                .Where(o => GrandSumoConstants.PositionsByGameFieldId[_engineIndex].Contains(o))
                .Select(o => GrandSumoConstants.PositionsByGameFieldId[_engineIndex].IndexOf(o))
                .ToArray();
            // The outer loop is over reels and the inner loop over lines, so the result is ordered
            // reel by reel. The linear index has to use the same numbering as the sticky indexes
            // above for the exclusion to match.
            for (var reelIndex = 0; reelIndex < MultiEngineReelConfigComponent.ReelConfigs[_engineIndex].ReelCount; reelIndex++)
            {
                for (var lineIndex = 0; lineIndex < MultiEngineReelConfigComponent.ReelConfigs[_engineIndex].LineCount; lineIndex++)
                {
                    var reelIndexTemp = LinearMatrixUtils.GetLinearIndex(reelIndex, lineIndex,
                        MultiEngineReelConfigComponent.ReelConfigs[_engineIndex].ReelCount);

                    if (ShouldRunReelByIndex(stickyReelIndexes, reelIndexTemp))
                    {
                        result.Add(reelIndexTemp);
                    }
                }
            }

            return result;
        }

        protected override ReelsStartAnimationDto CalculateReelsStartAnimationDto(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            // Computed once and reused for every engine.
            var freeSpinWasNotInterrupted = FreeSpinWasNotInterrupted(currentResponse, previousResponse);
            var actionsContext = new List<EngineReelsStartAnimationDto>();

            for (var i = 0; i < _multiEngineResponseHolderComponent.ActiveEnginesFromResponse.Length; i++)
            {
                EngineReelsStartAnimationDto engineReelsStartAnimationDto = null;

                // Inactive engines keep the null DTO so their slot in the array still exists.
                if (_multiEngineResponseHolderComponent.ActiveEnginesFromResponse[i])
                {
                    // Must be set before building the context, because GetReelsIndexes reads it.
                    _engineIndex = i;
                    var reelsActionsContext = CreateStartReelsActionsContextForEngineIndex(i, freeSpinWasNotInterrupted, currentResponse, previousResponse);
                    engineReelsStartAnimationDto = CreateReelsStartAnimationDto(
                        BuildEngineReelStartAnimationInfos(
                            _multiEngineResponseHolderComponent.SubViewReels[i], reelsActionsContext, currentResponse.FreeSpinModeId),
                        reelsActionsContext, i);
                }

                actionsContext.Add(engineReelsStartAnimationDto);
            }

            return new ReelsStartAnimationDto(actionsContext.ToArrayOrSelf());
        }

        protected override ReelsStopAnimationDto CalculateReelsStopAnimationDto(SpinResponseEx currentResponse, SpinResponseEx previousResponse)
        {
            var freeSpinWasNotInterrupted = FreeSpinWasNotInterrupted(currentResponse, previousResponse);
            var actionsContext = new List<EngineReelsStopAnimationDto>();

            for (var i = 0; i < _multiEngineResponseHolderComponent.ActiveEnginesFromResponse.Length; i++)
            {
                EngineReelsStopAnimationDto engineReelsStopAnimationDto = null;

                if (_multiEngineResponseHolderComponent.ActiveEnginesFromResponse[i])
                {
                    // Same per-engine assignment as the start path, for the same reason.
                    _engineIndex = i;
                    var reelsActionsContext = CreateStopReelsActionsContextForEngineIndex(i, freeSpinWasNotInterrupted, currentResponse, previousResponse);
                    engineReelsStopAnimationDto = CreateReelsStopAnimationDto(
                        BuildEngineReelStopAnimationInfos(_multiEngineResponseHolderComponent.SubViewReels[i], reelsActionsContext),
                        reelsActionsContext, i);
                }

                actionsContext.Add(engineReelsStopAnimationDto);
            }

            return new ReelsStopAnimationDto(actionsContext.ToArrayOrSelf());
        }

        /// <summary>
        /// A cell holding a sticky icon does not spin.
        /// </summary>
        private bool ShouldRunReelByIndex(int[] stickyReelIndexes, int currentReelIndex)
        {
            return !stickyReelIndexes.Contains(currentReelIndex);
        }
    }
}
