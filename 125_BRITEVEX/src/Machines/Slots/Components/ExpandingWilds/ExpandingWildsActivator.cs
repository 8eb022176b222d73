/*
 * Plays expanding-wild animations on stopped reel cells. Start runs the expand or loop animation
 * on the entity at the given reel and position. Stop halts it, then stops every row of that reel.
 * AnimationDuration reads the action's length from the icon model. The Engine setter must run
 * before any of these are called, since each one goes through the engine.
 */
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Components.ExpandingWilds
{
	internal class ExpandingWildsActivator : IReelAnimationActivator
	{
		private readonly ExpandingWildsIconModel _iconModel;
		private ExpandingWildsReelEngine _expandingWildsEngine;
		private ReelEngine _engine;

		/// <summary>
		/// The setter casts to ExpandingWildsReelEngine, so assigning any other reel engine type
		/// throws InvalidCastException.
		/// </summary>
		public ReelEngine Engine
		{
			get { return _engine; }
			set
			{
				_engine = value;
				_expandingWildsEngine = (ExpandingWildsReelEngine)_engine;
			}
		}

		public ExpandingWildsActivator(ExpandingWildsIconModel iconModel)
		{
			_iconModel = iconModel;
		}

		public void Start(IReelActivatorParameters parameters)
		{
			var wildIcon = Engine.GetStopedEntity(parameters.ReelNumber, parameters.IconPosition);
			if (wildIcon != null)
			{
				var animationName = GetAnimationName(parameters.AnimationNumber);
				_expandingWildsEngine.StartAnimation(wildIcon, animationName);

				// Only the expand animation starts the icon's sound; the loop animation plays none
				// here.
				if (animationName == _iconModel.NameConvention.GetExpandActionName())
				{
					var sound = _iconModel.GetIconSound(parameters.IconIndex);
					if (sound != null)
					{
						sound.Play();
					}
				}
			}
		}

		public void Stop(IReelActivatorParameters parameters)
		{
			var animationName = GetAnimationName(parameters.AnimationNumber);
			var wildIcon = Engine.GetStopedEntity(parameters.ReelNumber, parameters.IconPosition);

			if (wildIcon != null)
			{
				_expandingWildsEngine.StopAnimation(wildIcon, animationName);
				var sound = _iconModel.GetIconSound(parameters.IconIndex);
				if (sound != null)
				{
					sound.Stop();
				}
			}

			//force stop animation for all line-drawables of the wild vertical strip
			for (var line = 0; line < _engine.ReelConfig.LineCount; line++)
			{
				wildIcon = Engine.GetStopedEntity(parameters.ReelNumber, line);
				if (wildIcon != null)
				{
					_expandingWildsEngine.StopAnimation(wildIcon, string.Empty);
				}
			}
		}

		public float AnimationDuration(IReelActivatorParameters parameters)
		{
			var animationName = GetAnimationName(parameters.AnimationNumber);
			var animation = _iconModel.Icon(parameters.IconIndex, parameters.IconPosition, animationName);
			if (animation == null)
			{
				// No matching icon gives a zero duration. For the loop name the icon model ignores
				// the position, so any position of a loaded wild resolves.
				return 0;
			}
			var action = (AbstractIntervalAction)animation.FindByControl().Actions[animationName];
			return action.DurationInMilliseconds;
		}

		private string GetAnimationName(int animationNumber)
		{
			// int.MaxValue selects the loop action; every other number, including 0, selects
			// expand.
			return animationNumber == int.MaxValue ? _iconModel.NameConvention.GetLoopActionName() : _iconModel.NameConvention.GetExpandActionName();
		}
	}
}
