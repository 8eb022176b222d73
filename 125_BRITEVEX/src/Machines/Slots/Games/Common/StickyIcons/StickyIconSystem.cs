/*
 * Entity system that, on each update, removes the named component from every entity that also
 * carries the StickyAnim marker. The filter is built once from the two component indices, and its
 * entity holder is iterated on every Update.
 */
using System;
using Monosyne.Entities;
using Monosyne.Utils;

namespace BRITEVEX.Machines.Slots.Games.Common.StickyIcons
{
	public class StickyIconSystem : AbstractSystem
	{
		public static readonly string StickyIconMarker = "StickyAnim";

		readonly IArrayHolder<Entity> _icons;
		readonly string _componentName;

		public StickyIconSystem(Engine engine, string componentName) : base(engine)
		{
			_componentName = componentName;
			var index = engine.GetComponentIndex(componentName);
			var filter = engine.GetFilterByIndex(index, engine.GetComponentIndex(StickyIconMarker));
			_icons = engine.GetEntities(filter);
		}

		public override void Update(Monosyne.GameTime time)
		{
			foreach (var icon in _icons.Array)
			{
				icon.RemoveComponent(_componentName);
			}
		}
	}
}
