using System.Linq;
using Monosyne.Models;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks.Models;

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
	/// <summary>
	/// Plays a scene-based "big icon" animation over a super stack instead of a decoded video. The
	/// constructor moves the "big_icon" node into this container and hangs the container on the
	/// "placeholder" node. Start picks the child node named after the stack's icon and width, sizes
	/// and centres it over the stack's columns, reads its duration from its "start" action, and
	/// restarts its state machine into "start". Stop returns that child to "default", and the
	/// prepare action only resets the body's state machine to "default".
	/// </summary>
	public class BigSimpleIcons : ContainerNode, IBigVideoObject
	{
		private const string HighVideoNameTemplate = "big_icon_{0}_{1}";
		private const string LowVideoNameTemplate = "big_icon_{0}";

		private readonly ControlNode _body;

		private readonly Vector2D _symbolSize;
		private readonly Vector2D _slotSize;

		private Vector2D _videoSize;

		private ControlNode _currentIcon;

		#region Public properties

		public int Duration => _duration;

		#endregion

		#region Private fields

		private int _duration = 2000;

		#endregion

		public BigSimpleIcons(ContainerNode root, Vector2D symbolSize, Vector2D slotSize) : base(root.Game)
		{
			var scene = root.FindById<ControlNode>("big_icon");

			// Without a "big_icon" node there is nothing to show, so construction fails at once.
			if (scene == null)
			{
				throw new System.ArgumentNullException();
			}

			_body = scene;
			(_body.Parent as ContainerNode).RemoveChild(_body);

			var placeholder = root.FindById<ContainerNode>("placeholder");
			AddChild(_body);
			placeholder.AddChild(this);

			_symbolSize = symbolSize;
			_slotSize = slotSize;
		}

		public void Start(BigVideoParameters parameters)
		{
			_currentIcon = _body.FindById<ControlNode>(GetVideoName(parameters));

			var bounds = _currentIcon.FindById("big_icon_bounds");
			// The video size comes from the "big_icon_bounds" child of the chosen icon, not from
			// the icon node itself.
			_videoSize = new Vector2D((float)bounds.BoundingRect.Width, (float)bounds.BoundingRect.Height);

			// Example: stack width 2, symbol width 200, slot height 600, bounds width 300, stack
			// column 1. The region (400,600) minus (300,600), halved, gives (50,0), and adding
			// 1×200 gives (250,0). Y is always 0 because both heights are the slot height.
			TransformModel.Position = GetCenterizedPosition(
				new Vector2D(parameters.SuperStack.Size.Width * _symbolSize.X, _slotSize.Y),
				new Vector2D(_videoSize.X, _slotSize.Y))
				+ new Vector2D(parameters.SuperStack.Position.X * _symbolSize.X, 0);

			// Duration is taken from the first action whose key contains "start", and First throws
			// if the icon has no such action.
			_duration = (int)(_currentIcon.Actions.First(a => a.Key.ToString().Contains("start")).Value as AbstractIntervalAction).DurationInMilliseconds;
			_currentIcon.RestartStateMachine();
			_currentIcon.PostStateMachineEvent("start");
		}

		private static Vector2D GetCenterizedPosition(Vector2D slotRegionSize, Vector2D videoSize)
		{
			return (slotRegionSize - videoSize) * 0.5f;
		}

		public void Stop(BigVideoParameters parameters)
		{
			_currentIcon?.PostStateMachineEvent("default");
			// Clearing the current icon makes a second Stop a no-op.
			_currentIcon = null;
		}

		public AbstractIntervalAction GetPrepareAction(BigVideoParameters parameters)
		{
			return new AnimationActions.StateMachine.ChangeStateAction("default", () => _body.StateMachine);
		}

		protected string GetVideoName(BigVideoParameters parameters)
		{
			// Example: icon 3 is in HighIcons, so width 2 gives "big_icon_3_2". Icon 9 gives
			// "big_icon_9", because string.Format ignores the unused width argument.
			return string.Format(HighIcons.Contains(parameters.SuperStack.IconId) ? HighVideoNameTemplate : LowVideoNameTemplate,
				parameters.SuperStack.IconId,
				parameters.SuperStack.Size.Width);
		}

		public static readonly int[] HighIcons =
		{
			2,
			3,
			4,
			5,
			6,
			7,
			12,
		};
	}
}
