/*
 * Builds the context that drives reel actions when the reels start, for one engine of a
 * multi-engine slot, and sets a short range format container during initialization. The context
 * takes the anticipation config, the reel engine and the anticipator activator that share one
 * engine index. It adds a spin config and a sound model, both chosen from the current slot state
 * and the free-spins-interrupted flag. It also holds the start reel indexes, which come from the
 * current and previous responses.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.IconReels;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.TextValueFormatter.Implementation.Container;

namespace BRITEVEX.Machines.Games.Game502.Slot.ReelActions
{
    internal class SweetToothReelsActionDataBuilderComponent : CashSlotIconMultiReelActionDataBuilderPassiveLogicComponent
    {
        public SweetToothReelsActionDataBuilderComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent, MultiEngineReelEngineComponent multiEngineReelEngineComponent, MultiEngineReelConfigComponent multiEngineReelConfigComponent, MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase, MultiEngineIconModelComponent multiEngineIconModelComponent) : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase, multiEngineIconModelComponent) {
        }

        protected override void OnInitialize() {
            // Base initialization runs first, and the range format container is set only after it
            // finishes.
            base.OnInitialize();
            SetRangeFormatContainer(new ShortRangeFormatContainer());
        }
        
        /// <summary>
        /// The engineIndex argument must be a valid index into GameConfigs, ReelEngines and
        /// AnticipatorActivators, because it is used to index all three.
        /// </summary>
        protected override ReelsActionsContext CreateStartReelsActionsContextForEngineIndex(int engineIndex, bool
            isFreeSpinsInterupted,
            SpinResponseEx currentResponse, SpinResponseEx previousResponse) {
            // The current and previous responses are both passed, so the start indexes can depend
            // on what the last spin left on the reels.
            var indexes = GetStartReelsIndexes(currentResponse, previousResponse);
            return new IconReelsActionsContext(MultiEngineReelConfigComponent.GameConfigs[engineIndex].AnticipationConfig, MultiEngineReelEngineComponent.ReelEngines[engineIndex],
                _multiEngineAnticipatorActivatorComponentBase.AnticipatorActivators[engineIndex],
                GetRegularSpinConfig(GameEnvironment.SlotState, isFreeSpinsInterupted, GameEnvironment.GameConfig),
                GetRegularSoundModel(GameEnvironment.SlotState, isFreeSpinsInterupted, GameEnvironment.FreeSpinSoundModel,
                    GameEnvironment.RegularSpinSoundModel),
                indexes, null);

        }
    }
}
