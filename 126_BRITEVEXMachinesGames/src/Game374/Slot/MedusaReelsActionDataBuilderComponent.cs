/*
 * Customizes how reel stops are built for the Medusa slot, so that anticipation depends on scatter
 * columns. A reel accelerates only when it is reel number 2 or 3 and every earlier reel that is
 * checked holds nothing but ScatterIcon. After any earlier reel has accelerated, later reels get
 * no stop delay. Highlights and the anticipator stop sound follow the same scatter rule, limited
 * to reels in the first anticipation group. SlotComponents374 sets ScatterIcon to
 * MedusaConstants.ScatterIcon.
 */
using BRITEVEX.Machines.Slots.Builders;
using BRITEVEX.Machines.Slots.Components.Infra;
using BRITEVEX.Machines.Slots.Components.Infra.Exceptions;
using BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.DefaultBehavior;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.Triggers;
using BRITEVEX.Machines.Slots.Gd.Settings;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Reels;
using Monosyne;
using Monosyne.Scene.V3;
using System.Collections.Generic;
using BRITEVEX.ReelsEngine;
using System;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Ext;
using Monosyne.Scene.V3.Equadrature;
using System.Linq;
using Monosyne.Scene.V3.Core;
using SM.RG.Builders;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.Builders;
using BRITEVEX.GameNRE.ParsingResult;
using BRITEVEX.Machines.Games.Game374;

namespace BRITEVEX.Machines.Games.Game374.Slot
{
	class MedusaReelsActionDataBuilderComponent : ReelsActionDataBuilderComponent
	{
		/// <summary>
		/// This stays 0 until it is configured, and every scatter check compares whole reel columns
		/// against it.
		/// </summary>
		public int ScatterIcon;

		protected override ReelStopAnimationInfo.AccelerationInfo CreateStopReelAccelerationInfo(
			IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo reelInfo,
			ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelsActionsContext context)
		{
			ReelStopAnimationInfo.AccelerationInfo res = null;
			
			if(NeedCreateAccelerationInfo(reelStopAnimationInfos, triggerIconInfo, reelInfo, highlightInfo, context))
			{
				// Reel number 2 loads anticipation_sound_0_1 and reel 3 loads
				// anticipation_sound_0_2. The literal matches
				// MedusaConstants.AnticipationSoundPattern.
				var anticipationSound = GetSoundByName(string.Format("anticipation_sound_0_{0}", reelInfo.ReelNumber - 1));
				// Speed is set only on the vertical axis, and the durations come straight from the
				// context's anticipation config.
				res = new ReelStopAnimationInfo.AccelerationInfo(new Vector2D(0, (float)context.AnticipationConfig.AnticipatedSpinSpeed),
					context.AnticipationConfig.AcceleratedDuration, context.AnticipationConfig.ContinueDurationAnticipating, anticipationSound);
			}

			return res;
		}

		protected override SoundPlayerNode GetBlinkIconInfoSound(int reel, int iconIndex, ReelsActionsContext context)
		{
			// No reel or icon gets a blink sound from this override.
			return null;
		}

		protected override ReelStopAnimationInfo.ReelInfo CreateStopReelInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos,
			int reel, int[] reelIcons,
			ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, 
			ReelsActionsContext context)
		{
			var needStop = ShouldStopReel(reel);

			var stopDelay = 0;
			// Reels that follow an accelerated reel keep a zero delay instead of the per-reel spin
			// stop delay.
			if(!reelStopAnimationInfos.IsAnyPreviousReelAccelerated(reel))
			{
				stopDelay = ReelsStopAnimationDtoAnalyzer.GetDelayByReelNumber(reelStopAnimationInfos, reel, needStop, context.SpinConfig.SpinStopDelay);
			}

			// The anticipator sound at index 0 replaces the normal stop sound only when
			// NeedStopSound passes and the reel belongs to the first anticipation group.
			var stopSound = NeedStopSound(reelStopAnimationInfos, reel, reelIcons, triggerIconInfo, context) && GetAnticipationConfig().AnticipationReels[0].Contains(reel) ? context.SoundModel.GetAnticipatorSound(reel, 0) : context.SoundModel.GetStopReelSound(reel);

			return new ReelStopAnimationInfo.ReelInfo(reel, reelIcons, stopDelay, IsReelAnticipatedInConfig(context.AnticipationConfig, reel),
				stopSound, needStop);
		}

	

		protected virtual bool CheckPreviosReelsForScatter(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, int reel)
		{
			// Checks entries 1 through reel - 1, so entry 0 is never examined and a reel of 1 or
			// lower returns true at once. For example, reel 3 requires entries 1 and 2 to hold
			// only ScatterIcon.
			for(int i = 1; i < reel; i++)
			{
				if(!reelStopAnimations[i].Reel.ReelIcons.All(c =>  c == ScatterIcon))
					return false;
			}

			return true;
		}

		protected virtual bool NeedStopSound(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimations, int reel, int[] reelIcons,
			ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelsActionsContext context)
		{
			// The stop sound is never switched without a trigger, or when this reel does not
			// complete the current trigger's winning combination.
			if(triggerIconInfo == null || !reelStopAnimations.IsReelLastForCurrentTriggerWinCombination(triggerIconInfo))
				return false;

			return GetAnticipationConfig().AnticipationReels[0].Contains(reel) && reelIcons.All(c => c == ScatterIcon) && CheckPreviosReelsForScatter(reelStopAnimations, reel);
		}

		protected override bool NeedCreateHighlightInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos, ReelStopAnimationInfo.ReelInfo reelInfo,
			ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelsActionsContext context)
		{
			// The base rules must pass first, so this override can only narrow the cases where a
			// highlight is created.
			if(!base.NeedCreateHighlightInfo(reelStopAnimationInfos, reelInfo, triggerIconInfo, context))
				return false;

			return GetAnticipationConfig().AnticipationReels[0].Contains(reelInfo.ReelNumber) && reelInfo.ReelIcons.All(c => c == ScatterIcon) && CheckPreviosReelsForScatter(reelStopAnimationInfos, reelInfo.ReelNumber);
		}

		protected override bool NeedCreateAccelerationInfo(IReadOnlyList<ReelStopAnimationInfo> reelStopAnimationInfos,
			ReelStopAnimationInfo.TriggerIconInfo triggerIconInfo, ReelStopAnimationInfo.ReelInfo reelInfo,
			ReelStopAnimationInfo.HighlightInfo highlightInfo, ReelsActionsContext reelsActionsContext)
		{
			// Trigger and highlight info are ignored here. Only the reel number and the earlier
			// scatter columns decide.
			return (reelInfo.ReelNumber == 2 || reelInfo.ReelNumber == 3) && CheckPreviosReelsForScatter(reelStopAnimationInfos, reelInfo.ReelNumber);
		}

		private SoundPlayerNode GetSoundByName(string name)
		{
			// First throws when no SoundPlayerNode is found, so each anticipation sound node must
			// exist in GameEnvironment.Sounds.
			return GameEnvironment.Sounds.FindById<AbstractNode>(name).FindByType<SoundPlayerNode>().First();
		}
	}
}
