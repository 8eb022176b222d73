/*
 * Creates the wild-aware action plan builder from the environment's reel engine, dispatcher, line
 * model, renderer, activators and configured wild and scatter icons, loads this component's data
 * into it, and registers it as the ActionPlanBuilder.
 */
using ReelsEngine;
using BRITEVEX.Machines.Slots.Components;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class RegularWildActionPlanBuilderComponent : ActionPlanBuilderComponent
	{
		protected override void OnInitialize()
		{
			RegularWildActionPlanBuilder builder = new RegularWildActionPlanBuilder(GameEnvironment.ReelEngine, GameEnvironment.SlotEventDispatcher, GameEnvironment.LineModel, GameEnvironment.LineRenderObject, string.Empty, GameEnvironment.AnticipatorActivator, GameEnvironment.WildActivator, GameEnvironment.FeatureActivator, Params.WildIcons, Params.ScatterIcons, new BaseWildEnumerator(1));
			builder.InitData(this.data);
			GameEnvironment.ActionPlanBuilder = builder;
		}
	}
}
