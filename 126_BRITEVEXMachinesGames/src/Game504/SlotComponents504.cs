/*
 * Sets up machine 504 by reusing the SlotComponents469 components and swapping in
 * CiviliTreasureDiscoveryRushConstants for the jackpot keys, reel layout, sounds, comparers, wild
 * id and icon replacement tables.
 */
namespace BRITEVEX.Machines.Games.Game504
{
	using Machines.Slots;
	using Machines.Slots.Components.Infra;
	using System;
	using Game469;

	#region [Component Factory]

	internal class SlotComponents504
		: SlotComponents469
	{
		#region Constructors

		public SlotComponents504(ComponentFactory controllerContext, SlotContext slotContext = null)
			: base(controllerContext, slotContext)
		{
			// These assignments run after the base constructor has finished, so they replace
			// whatever values SlotComponents469 set.
			PersonalJackpotKeysByMachineId = CiviliTreasureDiscoveryRushConstants.PersonalJackpotKeysByMachineId;
			SlotParamsDefault = CiviliTreasureDiscoveryRushConstants.SlotParamsDefault;
			SoundMapping = CiviliTreasureDiscoveryRushConstants.SoundMapping;
			IconComparerInfos = CiviliTreasureDiscoveryRushConstants.IconComparerInfos;
			VeniceJackpotMultiReelActionDataBuilderContext = CiviliTreasureDiscoveryRushConstants.VeniceJackpotMultiReelActionDataBuilderContext;
			RegularSpinTargetIconReplace = CiviliTreasureDiscoveryRushConstants.RegularSpinTargetIconReplace;
			RegularSpinSourceIconReplace = CiviliTreasureDiscoveryRushConstants.RegularSpinSourceIconReplace;
			ReSpinTargetIconReplace = CiviliTreasureDiscoveryRushConstants.ReSpinTargetIconReplace;
			ReSpinSourceIconReplace = CiviliTreasureDiscoveryRushConstants.ReSpinSourceIconReplace;
			VeniceJackpotSlotsContext = CiviliTreasureDiscoveryRushConstants.VeniceJackpotSlotsContext;

			WildIconId = CiviliTreasureDiscoveryRushConstants.WildIconId;

			// No bonus game types are given for this machine, and the array is empty rather than
			// null.
			BonusGameTypes = Array.Empty<string>();
		}
		#endregion
	}
	#endregion
}
