/*
 * Starts and stops icon animations by posting state machine events to each icon's first child
 * control node, and keeps a list of running animations keyed by reel and icon index. Starting
 * skips icons already in the list, plays an anticipation sound when one exists, and marks the
 * entry Finished when the start state's enter action reports done. Stopping posts the stop event,
 * stops the icon's sound and removes the entry, so an icon can be started again only after it has
 * been stopped.
 */
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Contracts;
using BRITEVEX.Machines.Slots.Games.Common.IconAnimator.Dtos;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Icons;
using ReelsEngine;
using Linq.Extras;

namespace BRITEVEX.Machines.Slots.Games.Common.IconAnimator
{
	public class IconAnimator : IIconAnimator
	{
		private readonly IIconAnimationConfig _iconAnimationConfig;
		private readonly IIconModel _iconModel;
		/// <summary>
		/// Entries stay here after they finish; only stopping removes them.
		/// </summary>
		private readonly List<IconAnimationInfo> _iconAnimationInfos;
		private readonly IReelSoundModel _reelSoundModel;

		public IconAnimator(IIconAnimationConfig iconAnimationConfig, IIconModel iconModel, IReelSoundModel reelSoundModel)
		{
			_iconAnimationConfig = iconAnimationConfig;
			_iconModel = iconModel;
			_reelSoundModel = reelSoundModel;

			_iconAnimationInfos = new List<IconAnimationInfo>();
		}

		public IconAnimationToken StartIconAnimation(int reelIndex, params int[] iconIndexes) {
			var animationTokens = new List<IconAnimationInfo>();

			foreach (var iconIndex in iconIndexes) {
			    // Each new entry is added before the next index is checked, so a duplicate index
			    // in the same call is skipped too.
			    var existingAnimation = _iconAnimationInfos.IndexOf(animationInfo => animationInfo.ReelIconInfo.ReelIndex == reelIndex && animationInfo.ReelIconInfo.IconId == iconIndex);
                if (existingAnimation == -1) {
                    animationTokens.Add(ProcessStartAnimation(reelIndex, iconIndex));
                }
            }

		    return new IconAnimationToken(animationTokens);
		}

		public void StopIconAnimation(int reelIndex)
		{
			// Iterates a snapshot because ProcessStopAnimation removes entries from the list.
			foreach (var iconAnimationInfo in _iconAnimationInfos.ToArrayOrSelf())
			{
				if (iconAnimationInfo.ReelIconInfo.ReelIndex == reelIndex)
				{
					ProcessStopAnimation(iconAnimationInfo.ReelIconInfo.ReelIndex, iconAnimationInfo.ReelIconInfo.IconId);
				}
			}
		}

		public void StopIconAnimation(int reelIndex, params int[] iconIndexes)
		{
			foreach (var iconIndex in iconIndexes) {
				// Indexes with no running animation are ignored.
				ProcessStopAnimation(reelIndex, iconIndex);
			}
		}

		private IconAnimationInfo ProcessStartAnimation(int reelIndex, int iconIndex) {
			var iconAnimationInfo = new IconAnimationInfo(reelIndex, iconIndex);

			var iconObject = _iconModel.Icon(reelIndex, iconIndex) as ContainerNode;
			var anticipationSound = _reelSoundModel.GetAnticipatorSound(reelIndex, iconIndex);

			iconAnimationInfo.State = IconAnimationState.Started;
			// Subscribing before the start event is posted puts the handler in place even if the
			// action completes at once.
			SubscribeOnActionDone(iconAnimationInfo, iconObject);
			((ControlNode)iconObject.Children[0]).PostStateMachineEvent(_iconAnimationConfig.StartAnimationState);

		    if (anticipationSound != null)
		    {
		        anticipationSound.Play();
		    }


			_iconAnimationInfos.Add(iconAnimationInfo);

			return iconAnimationInfo;
		}

		private void SubscribeOnActionDone(IconAnimationInfo iconAnimationInfo, ContainerNode iconObject) {
			var animState = ((ControlNode)iconObject.Children[0]).StateMachine.FindStateById(_iconAnimationConfig.StartAnimationState);

			System.Action actionOnDone = null;
			// The handler detaches itself on its first call, so it fires once; it is declared null
			// first so the lambda can refer to itself. If the animation is stopped before then,
			// the handler stays attached and later marks the removed entry Finished.
			actionOnDone = () => {
				animState.EnterAction.Done -= actionOnDone;

				iconAnimationInfo.State = IconAnimationState.Finished;
			};
			animState.EnterAction.Done += actionOnDone;
		}

		private void ProcessStopAnimation(int reelIndex, int iconIndex)
		{
			var animationInfoIndex = _iconAnimationInfos.IndexOf(info => info.ReelIconInfo.ReelIndex == reelIndex && info.ReelIconInfo.IconId == iconIndex);
			if (animationInfoIndex > -1) {
				var iconObject = _iconModel.Icon(_iconAnimationInfos[animationInfoIndex].ReelIconInfo.ReelIndex,
					_iconAnimationInfos[animationInfoIndex].ReelIconInfo.IconId) as ContainerNode;
				// The sound stopped is the icon sound looked up by icon index, not the
				// anticipation sound played at start.
				var iconSound = _iconModel.GetIconSound(_iconAnimationInfos[animationInfoIndex].ReelIconInfo.IconId);

			    var control = iconObject.Children[0] as ControlNode;
                control.PostStateMachineEvent(_iconAnimationConfig.StopAnimationState);

			    if (iconSound != null)
			    {
			        iconSound.Stop();
			    }

				_iconAnimationInfos.Remove(_iconAnimationInfos[animationInfoIndex]);
			}
		}
	}
}
