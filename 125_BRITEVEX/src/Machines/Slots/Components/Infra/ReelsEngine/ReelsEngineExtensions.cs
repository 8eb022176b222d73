/*
 * Shows or hides every reel entity that draws a given icon. SetIconVisibility looks up the
 * component indexes by name and takes the entities matching the reel-index filter. It then sets
 * the Visible component on each one whose drawable index equals iconIndex.
 */
using Monosyne;
using ReelsEngine;
using ReelsEngine.Components;
using System;

namespace BRITEVEX.Machines.Slots.Components.Infra.ReelsEngine
{
	public static class ReelsEngineExtensions
	{
		public static void SetIconVisibility(this ReelEngine engine, int iconIndex, bool isVisible)
		{
			var reelFilter = engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
			var filter = engine.EntitiesEngine.GetFilterByIndex(reelFilter);
			var entities = engine.EntitiesEngine.GetEntities(filter).Array;
			var drawableIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
			var positionIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
			var visibilityIndex = engine.EntitiesEngine.GetComponentIndex(ComponentNames.Visible);
			foreach (var entity in entities)
			{
				var entityPos = entity.Get<Vector2D>(positionIndex);
				var iconNum = entity.Get<int>(drawableIndex);
				// Entities with a negative Y are skipped and keep their visibility.
				if (entityPos.Y >= 0 && iconNum == iconIndex)
				{
					entity.Set(visibilityIndex, isVisible);
				}
			}
		}
	}
}
