/*
 * Turns a change of slot state flags into the list of key actions to run. Each Is method tests
 * whether all bits of one flag are set. GetKeyAction compares the previous and current states and
 * adds free-spin start actions, then free-spin stop actions, then respin start and stop actions.
 */
using System.Collections.Generic;

namespace BRITEVEX.Machines.Slots.Components.Infra
{
	public class SlotStateProviderTool
	{
		public List<SlotStateKeyAction> GetKeyAction(SlotState previous, SlotState current)
		{
			var result = new List<SlotStateKeyAction>();

			// The regular free-spin start takes precedence, and the gift start is added only when
			// the regular one is not. Coming out of a free-spin respin adds no start.
			if (IsRegularFreeSpins(current) && !IsRegularFreeSpins(previous) && !IsFreespinRespin(previous))
			{
				result.Add(SlotStateKeyAction.StartGeneralFreeSpins);
			}
			else if (IsGiftFreeSpinsState(current) && !IsGiftFreeSpinsState(previous))
			{
				result.Add(SlotStateKeyAction.StartGiftFreeSpins);
			}

			if (IsFreeSpinState(current) && !IsFreeSpinState(previous) && !IsFreespinRespin(previous))
			{
				result.Add(SlotStateKeyAction.StartFreeSpins);
			}

			// Example: a previous state of RegularFreespins and a current state with none of these
			// four flags gives BeforeStopFreeSpins and StopFreeSpins, then StopGeneralFreeSpins
			// from the block below.
			if (!IsFreeSpinState(current) && !IsFreespinRespin(current) && IsFreeSpinState(previous))
			{
				result.Add(SlotStateKeyAction.BeforeStopFreeSpins);
				result.Add(SlotStateKeyAction.StopFreeSpins);
			}

			if (!IsGiftFreeSpinsState(current) && IsGiftFreeSpinsState(previous))
			{
				result.Add(SlotStateKeyAction.StopGiftFreeSpins);
			}
			else if (!IsRegularFreeSpins(current) && !IsFreespinRespin(current) && IsRegularFreeSpins(previous))
			{
				result.Add(SlotStateKeyAction.StopGeneralFreeSpins);
			}

			// Regular and free-spin respins count as one respin phase, so switching between them
			// adds nothing.
			if ((IsRegularRespin(current) || IsFreespinRespin(current)) &&
				!(IsRegularRespin(previous) || IsFreespinRespin(previous)))
			{
				result.Add(SlotStateKeyAction.StartGeneralRespin);
			}

			if (!(IsRegularRespin(current) || IsFreespinRespin(current)) &&
				(IsRegularRespin(previous) || IsFreespinRespin(previous)))
			{
				result.Add(SlotStateKeyAction.StopGeneralRespin);
			}

			return result;
		}

		public bool IsRegularFreeSpins(SlotState state)
		{
			return (state & SlotState.RegularFreespins) == SlotState.RegularFreespins;
		}

		public bool IsGiftFreeSpinsState(SlotState state)
		{
			return (state & SlotState.GiftFreespins) == SlotState.GiftFreespins;
		}

		public bool IsFreeSpinState(SlotState state)
		{
			return IsRegularFreeSpins(state) || IsGiftFreeSpinsState(state);
		}

		public bool IsRegularRespin(SlotState state)
		{
			return (state & SlotState.RegularRespin) == SlotState.RegularRespin;
		}

		public bool IsFreespinRespin(SlotState state)
		{
			return (state & SlotState.FreespinRespin) == SlotState.FreespinRespin;
		}
	}
}
