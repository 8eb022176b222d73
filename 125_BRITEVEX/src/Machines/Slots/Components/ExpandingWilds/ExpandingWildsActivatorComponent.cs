/*
 * Installs an ExpandingWildsActivator built from the environment's icon model at initialization
 * and gives it the reel engine at start, so the engine must exist by OnStart.
 */
namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsActivatorComponent : WildActivatorComponent
	{
		protected override void OnInitialize()
		{
			GameEnvironment.WildActivator = new ExpandingWildsActivator((ExpandingWildsIconModel)GameEnvironment.IconModel);
		}

		protected override void OnStart()
		{
			GameEnvironment.WildActivator.Engine = GameEnvironment.ReelEngine;
		}
	}
}
