/*
 * Keeps the cash-slot multi-reel action source but turns off acceleration sounds for this machine.
 * Both the start and the stop hook answer false, whatever reel stop data and animation infos are
 * passed in.
 */
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.ReelsActions;
using BRITEVEX.Machines.Slots.Games.Common.ReelActions.Dto.StopReel;
using BRITEVEX.Machines.Slots.Games.Common.CashSlotComponents.MultiReelTypes.ReelActions;

namespace BRITEVEX.Machines.Games.Game480.Slot.ReelsActions
{
	class CashSquadReelsActionSourceComponent : CashSlotMultiReelsActionSourceComponent
	{
		public CashSquadReelsActionSourceComponent(IconMultiReelActionSourceComponent iconMultiReelActionSourceComponent) : base(iconMultiReelActionSourceComponent) { }

		protected override bool IsNeedToPlayAccelerationSound(EngineReelsStopAnimationDto engineReelsStopAnimationDto, ReelStopAnimationInfo currentReelStopAnimationInfo)
		{
			return false;
		}

		/// <summary>
		/// The stop hook also returns false, so neither hook ever requests an acceleration sound
		/// change from this class.
		/// </summary>
		protected override bool IsNeedToStopAccelerationSound(ReelStopAnimationInfo currentReelStopAnimationInfo, ReelStopAnimationInfo nextReelStopAnimationInfo)
		{
			return false;
		}
	}
}
