/*
 * Installs KingGoldActionPlanBuilder as the game's action plan builder during initialization. It
 * passes it the environment's reels, lines, activators, scene and icons, an empty animation name,
 * a BaseWildEnumerator(1) and the frame pulse taken from the game in the constructor.
 */
using Monosyne;
using Monosyne.IO;
using ReelsEngine;
using BRITEVEX.Components;
using BRITEVEX.EntitySystem.Common.Layouts;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Games.Common;
using BRITEVEX.Machines.Slots.Games.Game297.Slot;

namespace BRITEVEX.Machines.Slots.Games.Game297.Slot
{
	public class KingGoldActionPlanBuilderComponent : ActionPlanBuilderComponent
	{
		private readonly IFramePulse _pulse;

		public KingGoldActionPlanBuilderComponent(Game game)
		{
			_pulse = game.FramePulse;
		}

		protected override void OnInitialize()
		{
			GameEnvironment.ActionPlanBuilder = new KingGoldActionPlanBuilder(GameEnvironment.ReelEngine,
				GameEnvironment.SlotEventDispatcher, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, string.Empty,
				GameEnvironment.AnticipatorActivator, GameEnvironment.WildActivator, GameEnvironment.FeatureActivator, Params.WildIcons, Params.ScatterIcons, new BaseWildEnumerator(1),
				GameEnvironment.RootScene, GameEnvironment.Icons, KingGoldHelper.IconsToBecomeWild, _pulse);
		}
	}
}
