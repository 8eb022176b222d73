/*
 * Shows the start-free-spin popup with the number of newly awarded spins and a flag saying whether
 * the spins extend an existing run. The count comes from the change in FreeSpins.Count between the
 * previous and current responses. It is reported only when that change exceeds the Difference
 * threshold, and one extra spin is added when the total still exceeds the current count.
 * BeginFreeSpins is overridden to report true in every case.
 */
using SF.Common.View;
using SF.Common.DependencyInjection;
using BRITEVEX.Machines.Slots.Components.Actions.Lines;
using System.Linq;
using ReelsEngine.BaseGame.StateMachine.Transitions;
using Monosyne.Actions;
using ReelsEngine.BaseGame.StateMachine;
using BRITEVEX.Machines.Networking.Model;
using Monosyne.Actions.Interval;
using SF.Common.UI;
using Monosyne;
using SF.Common.UI.Transitions;
using BRITEVEX.Machines.UI.Popups;

namespace BRITEVEX.Machines.Slots.Components.PopupsComponents
{
	public class AdditionalStartFreespinPopupComponent : DefaultStartFreespinPopupComponent
	{
		/// <summary>
		/// Threshold that the change in spin count must exceed before a quantity is reported. It
		/// defaults to 1.
		/// </summary>
		public int Difference { get; set; }

		public AdditionalStartFreespinPopupComponent(IOverlayFactory loadingOverlayFactory)
			: base(loadingOverlayFactory)
		{
			this.Difference = 1;
		}

		protected override PopupV3<Unit> CreatePopup(SpinResponseEx current, SpinResponseEx previous)
		{
			var isAdditionalVisualState = IsAdditionalFreespins(current, previous);
			return MachinesUIFactory.CreateAndInitialize<StartFreeSpinPopup>()
				.WithFreespinCount(CalculateFreeSpinsQuantity(current, previous))		
				.WithParams(isAdditionalVisualState);	
		}
		
		/// <summary>
		/// Additional spins require a previous response with a nonzero free-spin count, a changed
		/// total, and no gift flag on the previous spins.
		/// </summary>
		protected virtual bool IsAdditionalFreespins(SpinResponseEx current, SpinResponseEx previous)
		{
			return previous != null 
					&& previous.FreeSpins.Count != 0 
					&& current.TotalFreeSpins != previous.TotalFreeSpins 
					&& !previous.FreeSpins.IsGift;
		}

		protected virtual bool IsAdditionalVisualState(SpinResponseEx current, SpinResponseEx previous)
		{
			return IsAdditionalFreespins(current, previous);
		}

		protected override bool BeginFreeSpins(SpinResponseEx current, SpinResponseEx previous)
		{
			return true;
		}

		protected virtual int CalculateFreeSpinsQuantity(SpinResponseEx current, SpinResponseEx previous)
		{
			int quantity = 0;

			// A missing previous response counts as zero spins, so the whole current count becomes
			// the difference.
			var prevFreeSpinsCount = previous == null ? 0 : previous.FreeSpins.Count;
			var diff = current.FreeSpins.Count - prevFreeSpinsCount;

			// Example: previous count 0 and current count 10 give diff 10, which exceeds 1, so a
			// quantity is computed. A diff of 1 yields 0.
			if (IsQuantityChanged(diff))
			{
				quantity = GetFreeSpinsQuantity(current.TotalFreeSpins, current.FreeSpins.Count, diff);
			}
			return quantity;
		}

		protected virtual bool IsQuantityChanged(int difference)
		{
			return difference > Difference;
		}

		protected virtual int GetFreeSpinsQuantity(int totalFreeSpins, int freeSpinsCount, int difference)
		{
			// Example: total 12, count 10 and diff 10 return 11. If total equals count, diff is
			// returned unchanged.
			if (totalFreeSpins > freeSpinsCount)
			{
				++difference;
			}

			return difference;
		}
	}
}
