/*
 * Makes the reel engine component build an ExpandingWildsReelEngine from the environment's render
 * objects, icon model, reel config and icon enumerator, which are all read at creation.
 */
using Monosyne;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsReelEngineComponent : ReelEngineComponent
	{
		public ExpandingWildsReelEngineComponent(Game game) : base(game)
		{
		}

		protected override ReelEngine CreateReelEngine(Game game)
		{
			return new ExpandingWildsReelEngine(game, GameEnvironment.IconRenderObject, GameEnvironment.AnimIconRenderObject, GameEnvironment.IconModel, GameEnvironment.ReelConfig, GameEnvironment.IconEnumerator);
		}
	}
}
