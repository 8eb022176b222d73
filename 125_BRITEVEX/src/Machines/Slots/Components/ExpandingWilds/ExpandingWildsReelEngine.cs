/*
 * Reel engine that replaces the animation and render systems with their expanding-wild versions.
 * CreateSystems calls the base first and then overwrites both fields, so these versions are the
 * ones kept. Both new systems throw unless IconModel is an ExpandingWildsIconModel.
 */
using Monosyne.Entities;
using BRITEVEX.Machines.Slots.Components.Effects;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.Systems;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsReelEngine : ReelEngine
	{
		public ExpandingWildsReelEngine(Monosyne.Game game, BRITEVEX.ReelsEngine.IReelsIconsObject iconRenderObject, BRITEVEX.ReelsEngine.IReelsIconsObject animIconRenderObject, IIconModel iconModel, IReelsConfig config, IIconEnumerator iconEnumerator) : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator)
		{
		}

		protected override void CreateSystems()
		{
			base.CreateSystems();
			animationSystem = new ExpandingWildsAnimationSystem(EntityCache, EntitiesEngine, IconModel, InternalConfig.ReelCount);
			renderSystem = new ExpandingWildsUpdateRenderSystem(EntitiesEngine, InternalConfig, IconModel, IconRenderObject, AnimationIconRenderObject);
		}
	}
}
