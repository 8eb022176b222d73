// ReSharper disable once CheckNamespace

using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Entities;
using Monosyne.Ext;
// using Monosyne.Math; (a namespace the program does not hold; nothing of it is used here)
using Monosyne.Scene.V3;
using ReelsEngine.Components;


namespace BRITEVEX.Machines.Slots.Games.Common.StickyIcons
{
	/// <summary>
	/// Drives sticky-icon entities of one ReelEngine. It creates them at a reel/line cell for a
	/// drawable index, starts and stops their animations, and unregisters them. It also copies
	/// their drawable index onto the stopped icons and chains these steps into a timed action. A
	/// null animation name falls back to the name given to the constructor.
	/// </summary>
	class StickyIconsAnimator
	{
		readonly global::ReelsEngine.ReelEngine _engine;
		readonly string _defaultAanimationName;

		public StickyIconsAnimator(global::ReelsEngine.ReelEngine engine, string defaultAanimationName = null)
		{
			_engine = engine;
			_defaultAanimationName = defaultAanimationName ?? string.Empty;
		}

		/// <summary>
		/// Reuses the sticky entity for this cell and drawable or creates one; the animation starts
		/// only when an entity exists and animate is true, so animate false just places the sticky
		/// icon.
		/// </summary>
		public void StickOnAnimation(int reel, int line, int drawableIndex, 
			[CanBeNull] string animationName = null, bool animate = true)
		{
			var entity = _engine.GetStickyIconEntity(reel, line, drawableIndex) ??
						 _engine.CreateStickyIconEntity(reel, line, drawableIndex);
			if (entity!=null && animate)
			{
				_engine.StartAnimation(entity, animationName ?? _defaultAanimationName);
			}
		}

		public void StopAnimation(int reel, int line, int drawableIndex, [CanBeNull] string animationName = null)
		{
			var entity = _engine.GetStickyIconEntity(reel, line, drawableIndex);
			if (entity != null)
			{
				_engine.StopAnimation(entity, animationName ?? _defaultAanimationName);
			}
		}

		/// <summary>
		/// indexes filters by drawable index; null selects every sticky entity.
		/// </summary>
		public void StopAllAnimations([CanBeNull] List<int> indexes = null, [CanBeNull] string animationName = null)
		{
			var completeDrawableIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
			foreach (var entity in _engine.EntitiesEngine.GetStickyEntities().Array)
			{
				if (indexes == null || indexes.Contains(entity.Get<int>(completeDrawableIndex)))
				{
					_engine.StopAnimation(entity, animationName ?? _defaultAanimationName);
				}
			}
		}
		/// <summary>
		/// For each sticky entity passing the filter, writes its drawable index onto the stopped
		/// entity at the same reel and line.
		/// </summary>
		public void ApplyStickyIcons([CanBeNull] List<int> indexes = null)
		{
			var lineIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
			var reelIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
			var drawableIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);

			foreach (var entity in _engine.EntitiesEngine.GetStickyEntities().Array)
			{
				var reelNum = entity.Get<int>(reelIndex);
				var lineNum = entity.Get<int>(lineIndex);
				var icon = entity.Get<int>(drawableIndex);

				if (indexes == null || indexes.Contains(icon))
				{
					_engine.GetStopedEntity(reelNum, lineNum).TrySetEntityIndex(drawableIndex, icon);
				}
			}
		}

		/// <summary>
		/// Unregisters matching sticky entities without stopping their animations;
		/// CreateStickyAnimation stops an animation before removing its entity.
		/// </summary>
		public void RemoveAnimations([CanBeNull] List<int> indexes = null)
		{
			var completeDrawableIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
			foreach (var entity in _engine.EntitiesEngine.GetStickyEntities().Array)
			{
				var drawableIndexValue = entity.Get<int>(completeDrawableIndex);
				if (indexes == null || indexes.Contains(drawableIndexValue))
				{
					entity.Unregister();
				}
			}
		}

		public void RemoveAnimation(int reel, int line, int drawableIndex)
		{
			var entity = _engine.GetStickyIconEntity(reel, line, drawableIndex);
			if (entity != null)
			{
				entity.Unregister();
			}
		}

		/// <summary>
		/// Looks up the named action on the icon node that IconModel.Icon(0, drawableIndex, true)
		/// returns; when the node or the action is missing the result is 0.
		/// </summary>
		public float GetAnimationDuration(int drawableIndex, [CanBeNull] string animationName = null)
		{
			animationName = animationName ?? _defaultAanimationName;
			var node = _engine.IconModel.Icon(0, drawableIndex, true);
			AbstractAction action = null;
			if (node != null && ((ControlNode) node).Actions.TryGetValue(animationName, out action))
			{
				return ((AbstractIntervalAction) action).DurationInMilliseconds;
			}
			return 0;
		}

		/// <summary>
		/// True when a sticky entity exists for the cell and drawable, whether or not it is
		/// animating.
		/// </summary>
		public bool CheckAnimations(int reel, int line, int drawableIndex)
		{
			var entity = _engine.GetStickyIconEntity(reel, line, drawableIndex);
			return entity != null;
		}

		/// <summary>
		/// Three-step series: stick on and animate animIndex, wait for its duration, then clean up;
		/// the wait length is read when the series is built, not when it runs. A fromIndex of 0 or
		/// more first stops and removes that earlier sticky. A toIndex of 0 or more replaces
		/// animIndex with toIndex. With stop false and toIndex -1, the animIndex sticky remains
		/// after the wait.
		/// </summary>
		public AbstractIntervalAction CreateStickyAnimation(int reel, int line, int animIndex, int toIndex = -1, int fromIndex = -1,
			[CanBeNull] string animationName = null, bool stop = true)
		{
			return new SeriesAction(
				//stick on
				new FuncIntervalAction(() =>
				{
					if (fromIndex >= 0)
					{
						StopAnimation(reel, line, fromIndex, animationName);
						RemoveAnimation(reel, line, fromIndex);
					}
					StickOnAnimation(reel, line, animIndex, animationName);
				}),
				//wait
				new EmptyIntervalAction(GetAnimationDuration(animIndex, animationName)),
				//remove
				new FuncIntervalAction(() =>
				{
					var change = toIndex >= 0;
					if (stop || change)
					{
						StopAnimation(reel, line, animIndex, animationName);
						RemoveAnimation(reel, line, animIndex);
					}
					if (change)
					{
						// Started and then stopped at once, leaving a toIndex sticky entity at the
						// cell with its animation stopped.
						StickOnAnimation(reel, line, toIndex, animationName, true);
						StopAnimation(reel, line, toIndex, animationName);
					}
				})
			);
		}
	}
}
