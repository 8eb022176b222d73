/*
 * Makes reel stop actions use the fortune-mode provider's current view reels instead of the icons
 * the base builder computes. The reelIcons and context arguments are ignored, and the result is a
 * new array copied from the provider's reel at reelIndex. The provider must already hold this
 * spin's reels, which Episodes2GameStateMachineComponent sets in AnalyzeResponse.
 */
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.FortuneReelSlotComponents.ViewReels;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;

namespace BRITEVEX.Machines.Games.Game516.Slot.ReelActions
{
    internal class Episodes2ReelActionDataBuilderComponent : MultiEngineReelsActionDataBuilderComponent
    {
        private readonly FortuneReelModeViewReelProviderComponent _modeViewReelProviderComponent;

        public Episodes2ReelActionDataBuilderComponent(MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
            MultiEngineReelEngineComponent multiEngineReelEngineComponent,
            MultiEngineReelConfigComponent multiEngineReelConfigComponent, 
            MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase, 
            FortuneReelModeViewReelProviderComponent modeViewReelProviderComponent) 
            : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase)
        {
            _modeViewReelProviderComponent = modeViewReelProviderComponent;
        }

        protected override int[] ReplaceStopReelIcons(int reelIndex, int[] reelIcons, ReelsActionsContext context)
        {
            // Throws if reelIndex is not below the provider's reel count.
            return _modeViewReelProviderComponent.CurrentViewReels[reelIndex].ToArray();
        }
    }
}
