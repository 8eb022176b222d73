/*
 * Makes chosen icons twinkle on each reel as it stops, and ends that animation when the reel
 * starts again. IconsToTwink comes from InitData. The animator is built in OnInitialize with a
 * sound model chosen at that moment. OnStart adds the reel engine handlers and OnStop removes
 * them. When a reel stops, the configured ids found in that reel's view of the current stop
 * response are passed to the animator.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Ext;
using Newtonsoft.Json.Linq;
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common.IconAnimator;
using BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Contracts;
using BRITEVEX.Machines.SlotEngine;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class TwinkIconAnimatorOnStopReelComponent : SlotComponentBase, IFeatureCore
	{
		protected IIconAnimator IconAnimator;
		public int[] IconsToTwink { protected get; set; }

		protected override void OnInitialize()
		{
			base.OnInitialize();
			IconAnimator = new IconAnimator.IconAnimator(IconAnimationConfig.DefaultIconAnimationConfig, GameEnvironment.IconModel, GetSoundModel());
		}

		/// <summary>
		/// In free spins, the free-spin sounds are used only when a previous response exists and
		/// either it had no free spins while the current one begins them, or it still had free
		/// spins. Autospins always use the free-spin sounds.
		/// </summary>
		protected IReelSoundModel GetSoundModel()
		{
			return GameEnvironment.SlotState.IsFreespins
				? FreeSpinWasNotInterrupted(GameEnvironment.GameStateMachine.MakeRequest.CurrentResponse, GameEnvironment.GameStateMachine.MakeRequest.PreviousResponse)
					? GameEnvironment.FreeSpinSoundModel
					: GameEnvironment.RegularSpinSoundModel
				: GameEnvironment.SlotState.IsAutospins
					? GameEnvironment.FreeSpinSoundModel
					: GameEnvironment.RegularSpinSoundModel;
		}

		private bool FreeSpinWasNotInterrupted(Networking.Model.SpinResponseEx current, Networking.Model.SpinResponseEx previous)
		{
			return
				previous != null
				&&
				(
					(previous.FreeSpins.Count == 0 && current.FreeSpins.IsBegin)
					||
					previous.FreeSpins.Count > 0
				);
		}

		protected override void OnStart()
		{
			base.OnStart();
			GameEnvironment.ReelEngine.ReelStoped += ReelEngineOnReelStoped;
			GameEnvironment.ReelEngine.ReelStarting += ReelEngineOnReelStarting;
		}

		protected override void OnStop()
		{
			GameEnvironment.ReelEngine.ReelStoped -= ReelEngineOnReelStoped;
			GameEnvironment.ReelEngine.ReelStarting -= ReelEngineOnReelStarting;
			base.OnStop();
		}

		protected void ReelEngineOnReelStarting(int reelIndex)
		{
			StopIconAnimation(reelIndex);
		}

		protected void ReelEngineOnReelStoped(int reelIndex)
		{
			StartIconAnimation(reelIndex);
		}

		protected virtual void StartIconAnimation(int reelIndex)
		{
			List<int> twinkIcons = new List<int>();
			foreach (int iconId in IconsToTwink)
			{
				if (StateMachine.Stop.CurrentResponse.ViewReels[reelIndex].Contains(iconId))
				{
					twinkIcons.Add(iconId);
				}
			}
			IconAnimator.StartIconAnimation(reelIndex, twinkIcons.ToArrayOrSelf());
		}

		protected void StopIconAnimation(int reelIndex)
		{
			IconAnimator.StopIconAnimation(reelIndex);
		}

		public void InitData(Dictionary<string, object> data)
		{
			// Expects an "IconsToTwink" entry that converts to a JSON array of integers.
			IconsToTwink = JArray.FromObject(data["IconsToTwink"]).Select(jv => (int)jv).ToArray();
		}
	}
}
