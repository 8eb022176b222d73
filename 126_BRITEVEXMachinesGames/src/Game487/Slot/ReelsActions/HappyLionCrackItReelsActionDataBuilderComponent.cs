/*
 * Builds reel stop animation data for this multi-engine slot and adds a spin-up step in one case
 * only. That step is added when reel 0 stops on the first free-spins round and the previous
 * response was not a start-game spin. The step takes its speed and duration from the anticipation
 * config, its delay from ReelDelay, and a sound found by node id.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Components.DefaultReelsEngine;
using BRITEVEX.Machines.Slots.Components.MultiEngine;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;

namespace BRITEVEX.Machines.Games.Game487.Slot.ReelsActions
{
  internal class HappyLionCrackItReelsActionDataBuilderComponent : CashSlotMultiReelActionDataBuilderPassiveLogicComponent
  {
    /// <summary>
    /// ReelDelay is a public mutable field, so its value is read each time an acceleration is built
    /// and can be changed after construction.
    /// </summary>
    public int ReelDelay = 1200;

    public HappyLionCrackItReelsActionDataBuilderComponent(
      MultiEngineResponseHolderComponent multiEngineResponseHolderComponent,
      DefaultMultiEngineReelEngineComponent multiEngineReelEngineComponent,
      MultiEngineReelConfigComponent multiEngineReelConfigComponent,
      MultiEngineAnticipatorActivatorComponentBase multiEngineAnticipatorActivatorComponentBase,
      MultiEngineIconModelComponent multiEngineIconModelComponent)
      : base(multiEngineResponseHolderComponent, multiEngineReelEngineComponent, multiEngineReelConfigComponent, multiEngineAnticipatorActivatorComponentBase, multiEngineIconModelComponent)
    {
    }

    protected override ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(
      IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations,
      ReelStopAnimationInfo.ReelInfo reelInfo,
      ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo,
      ReelStopAnimationInfo.HighlightInfo highlightInfo,
      ReelsActionsContext context)
    {
      ReelStopAnimationInfo.AccelerationInfo accelerationInfo = (ReelStopAnimationInfo.AccelerationInfo) null;
      // For any other reel, or outside that round, null is returned, and that stop gets no
      // acceleration step.
      if (reelInfo.ReelNumber == 0 && this.CurrentResponse.Spin.WasFreeSpinsFirstRound && !this.PreviousResponse.Spin.IsStartGame)
      {
        SoundPlayerNode soundByName = this.GetSoundByName("reel_acceleration_sound");
        // The speed vector has x set to 0, so the acceleration is purely vertical, at
        // AnticipatedSpinSpeed.
        accelerationInfo = new ReelStopAnimationInfo.AccelerationInfo(new Vector2D(0.0f, (float) context.AnticipationConfig.AnticipatedSpinSpeed), context.AnticipationConfig.AcceleratedDuration, this.ReelDelay, soundByName);
      }
      return accelerationInfo;
    }

    private SoundPlayerNode GetSoundByName(string name)
    {
      // First throws InvalidOperationException if the node found by id holds no SoundPlayerNode.
      return ((AbstractNode) this.GameEnvironment.Sounds).FindById<AbstractNode>(name).FindByType<SoundPlayerNode>().First<SoundPlayerNode>();
    }
  }
}
