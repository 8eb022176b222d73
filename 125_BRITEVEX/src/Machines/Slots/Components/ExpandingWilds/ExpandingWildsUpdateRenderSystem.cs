/*
 * Render system that, for animated expanding wilds, draws the wrapper node chosen by the action
 * now playing in place of the base icon. Static icons and other ids go to the base.
 */
using System;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using BRITEVEX.ReelsEngine;
using ReelsEngine;
using ReelsEngine.Systems;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsUpdateRenderSystem : UpdateRenderSystem
	{
		private readonly ExpandingWildsIconModel _wildsIconModel;

		public ExpandingWildsUpdateRenderSystem(Engine entitiesEngine, InternalReelsConfig config, IIconModel iconModel, IReelsIconsObject iconRenderObject, IReelsIconsObject animIconRenderObject) : base(entitiesEngine, config,  iconModel, iconRenderObject, animIconRenderObject)
		{
			if (!(iconModel is ExpandingWildsIconModel))
			{
				throw new Exception("ExpandingWildsUpdateRenderSystem accepts only ExpandingWildsIconModel or derived models");
			}
			_wildsIconModel = (ExpandingWildsIconModel)iconModel;
		}

		protected override IconsInfo GetIconInfo(int reel, int drawId, Vector2D drawablePosition, bool animated, AbstractIntervalAction currentAction = null)
		{
			if (!animated || !_wildsIconModel.ExpandingWilds.Contains(drawId))
			{
				return base.GetIconInfo(reel, drawId, drawablePosition, animated, currentAction);
			}

			return GetWildIconInfo(drawId, drawablePosition, currentAction);
		}

		private IconsInfo GetWildIconInfo(int drawId, Vector2D drawablePosition, AbstractIntervalAction currentAction)
		{
			bool isLoop;
			// The row is the drawable's Y divided by the symbol height and rounded: Y 300 with
			// height 150 gives row 2.
			var line = (int)Math.Round(drawablePosition.Y / Config.SymbolSize.Y);
			var icon = _wildsIconModel.Icon(drawId, line, currentAction, out isLoop);
			// Expand wrappers are shifted up by the row's height, so row 2 at Y 300 draws at Y 0,
			// while the loop wrapper keeps the drawable's Y.
			var y = drawablePosition.Y - (isLoop ? 0 : Config.SymbolSize.Y * line);

			return new IconsInfo { Icon = icon, Id = drawId, Position = new Vector2D(drawablePosition.X, y) };
		}
	}
}
