/*
 * Chooses which path handles the postponed step after a spin. The custom path takes
 * ShowPopupInCustomOrderEvent only when an expanding wild is on the view reels outside free spins,
 * and the state machine path takes exactly the other spin states, so the two never both apply.
 */
using System.Linq;
using Core.Controllers.Infra.Events;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Controllers.Events;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.Composite;
using BRITEVEX.Machines.Slots.Games.Common;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsPostponedConditionComponent : PostponedConditionComponent
	{
		public int[] ExpandingWildIconIds;

		public override bool ShouldHandleCustomEvent(IEvent e)
		{
			return e is ShowPopupInCustomOrderEvent && IsExpandingWildOnViewReels() && !GameEnvironment.SlotState.IsFreespins;
		}

		public override bool ShouldHandleStateMachineEvent(SpinResponseEx current, SpinResponseEx previous)
		{
			return !IsExpandingWildOnViewReels() || GameEnvironment.SlotState.IsFreespins;
		}

		public bool IsExpandingWildOnViewReels()
		{
			var viewReels = ((ResponseState<SpinResponseEx>)GameEnvironment.GameStateMachine.MakeRequest).CurrentResponse.ViewReels;
			// When ExpandingWildIconIds is null, the check uses every id in Params.WildIcons.
			return ReelsProbe.DoReelsContainSymbolWithIndex(viewReels, ExpandingWildIconIds == null ? Params.WildIcons.ToArray() : ExpandingWildIconIds);
		}
	}
}
