/*
 * Animation system for reels with expanding wilds. For an entity it finds the reel and row, then
 * takes the wild's wrapper node from the icon model for wild ids, or the plain scene icon for
 * other ids, and looks up the named action on it. Start and stop run or halt that action across
 * the process-animation entities, then add or remove the entity's DrawAnimation component.
 */
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.Components;
using ReelsEngine.Systems;
using System;
using System.Linq;
using Index = Monosyne.Entities.Index;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsAnimationSystem : AnimationSystem
	{
		private readonly Index _drawIndex;
		private readonly Index _reelIndex;
		private readonly ExpandingWildsIconModel _wildsIconModel;
		private readonly Monosyne.Utils.IArrayHolder<Entity> _processAnimationEntities;
		private readonly IEntityCache _entityCache;
		private readonly int _reelCount;

		/// <summary>
		/// Throws unless the icon model is an ExpandingWildsIconModel, then caches the drawable and
		/// reel component indices and the ProcessAnimation entity holder.
		/// </summary>
		public ExpandingWildsAnimationSystem(IEntityCache entityCache, Engine entitiesEngine, IIconModel iconModel, int reelCount)
			: base(entitiesEngine, iconModel)
		{
			_entityCache = entityCache;
			_reelCount = reelCount;

			if (!(iconModel is ExpandingWildsIconModel))
			{
				throw new Exception("ExpandingWildsAnimationSystem accepts only ExpandingWildsIconModel or derived models");
			}
			_wildsIconModel = (ExpandingWildsIconModel)iconModel;

			_drawIndex = entitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
			_reelIndex = entitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
			var processAnimationIndex = entitiesEngine.GetComponentIndex(ComponentNames.ProcessAnimation);
			var processAnimationFilter = entitiesEngine.GetFilterByIndex(processAnimationIndex);
			_processAnimationEntities = entitiesEngine.GetEntities(processAnimationFilter);
		}

		public override bool StartAnimation(Entity entity, string animation)
		{
			// Returns false and leaves the entity untouched when the reel is out of range, no icon
			// is found or the icon lacks an action of that name.
			var current = GetSceneIconInfo(entity, animation);
			if (current == null)
			{
				return false;
			}

			var icon = current.Item1;
			var action = current.Item2;

			var entities = _processAnimationEntities.Array;
			StartAnimations(icon, entities, action);
			entity.AddComponent(ComponentNames.DrawAnimation, action);
			return true;
		}

		public override bool StopAnimation(Entity entity, string animation)
		{
			var current = GetSceneIconInfo(entity, animation);
			if (current == null)
			{
				return false;
			}

			var icon = current.Item1;
			var action = current.Item2;

			var entities = _processAnimationEntities.Array;
			StopAnimations(icon, entities, action);
			entity.RemoveComponent(ComponentNames.DrawAnimation);
			return true;
		}

		private Tuple<AbstractNode, AbstractIntervalAction> GetSceneIconInfo(Entity entity, string animation)
		{
			var drawId = entity.Get<int>(_drawIndex);
			var reel = entity.Get<int>(_reelIndex);

			if (reel < 0 || reel >= _reelCount)
			{
				return null;
			}

			// The row comes from scanning the reel's cached entities. Because line is declared
			// outside the loop, an entity missing from the cache ends with line equal to the cache
			// length, for example 3 on a three-row reel.
			var line = 0;
			for (var l = _entityCache[reel].Length; line < l; line++)
			{
				Entity entityFromCache;
				if (_entityCache.TryGetEntity(reel, line, out entityFromCache) && entityFromCache == entity)
				{
					break;
				}
			}

			AbstractNode icon;
			// Only ids loaded as expanding wilds use the per-row wild node, and the row matters
			// only for the expand name, since the loop node is shared by every row.
			var expendId = _wildsIconModel.ExpandingWilds.Contains(drawId);
			if (expendId)
			{
				icon = GetWildIcon(drawId, line, animation);
			}
			else
			{
				icon = GetSceneIcon(reel, drawId);
			}

			if (icon == null)
			{
				return null;
			}
			AbstractAction action;
			return icon.FindByControl().Actions.TryGetValue(animation, out action) ? new Tuple<AbstractNode, AbstractIntervalAction>(icon, (AbstractIntervalAction)action) : null;
		}

		protected virtual ReferenceModelNode GetWildIcon(int drawIndex, int lineIndex, string animationName)
		{
			return _wildsIconModel.Icon(drawIndex, lineIndex, animationName);
		}
	}
}
