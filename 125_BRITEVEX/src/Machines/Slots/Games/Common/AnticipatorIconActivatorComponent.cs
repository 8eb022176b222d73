/*
 * At initialization, replaces the environment's anticipator activator with a composite. The
 * composite holds the scene-based activator built by the base class and an AnticipateIconActivator
 * that drives the antisipation action.
 */
using BRITEVEX.Machines.Slots.Components;
using ReelsEngine;
// using BRITEVEX.Machines.Slots.Components.AnticipatorActivator; (a namespace the program does not hold; nothing of it is used here)
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic;
using BRITEVEX.Machines.Slots.Games.Common.Anticipation.Logic.RendomHelper;
using BRITEVEX.Machines.Slots.Games.Common.Features;
using XLog;
using BRITEVEX.Machines.Slots.Games.Common.Features.Dto.Odds;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class AnticipatorIconActivatorComponent : AnticipatorActivatorComponent
	{
		protected override void OnInitialize()
		{
			// base.OnInitialize is not called here, so this assignment is the only initialization
			// step.
			GameEnvironment.AnticipatorActivator = CreateAnticipatorActivator();
		}

		private IReelAnimationActivator CreateAnticipatorActivator()
		{
			return new CompositeReelAnimationActivator(new[]
			{
				CreateAnticipatorActivator(GameEnvironment.RootScene),
				new AnticipateIconActivator(GameEnvironment, "antisipation")
			});
		}
	}
}
