/*
 * Drives a render-target wild animation on one reel by posting paired state-machine events to a
 * shared renderer node and to that reel's node. Start maps the animation number to a renderer
 * state and a reel state. Stop returns both nodes to "default". AnimationDuration reads the length
 * of the renderer state's enter action. Each method does nothing, or returns 0, when the reel
 * index is past the end of the array or either node is null.
 */
using System;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using ReelsEngine;
using Monosyne.Ext;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	internal class RenderTargetWildActivator : IReelAnimationActivator
	{
		#region Fields
		/// <summary>
		/// Animation number that selects the looping states instead of a top, centre or bottom
		/// segment.
		/// </summary>
		public const int CycleId = Int32.MaxValue;
		private const string Default = "default";
		private const string ExpandAnim = "render_wild";
		private const string FullAnim = "loop";
		private const string TopState = "wild_top";
		private const string CenterState = "wild_centr";
		private const string BottomState = "wild_bottom";
		private const string LoopState = "loop";

		private readonly ControlNode _renderer;
		private readonly ControlNode[] _reels;
		#endregion

		#region Constructor
		public RenderTargetWildActivator(ControlNode renderer, ControlNode[] reels)
		{
			_renderer = renderer;
			_reels = reels;
		}

		#endregion

		#region Implementation of IReelAnimationActivator

		public ReelEngine Engine { get; set; }

		public virtual void Start(IReelActivatorParameters parameters)
		{
			if (parameters.ReelNumber >= _reels.Length || _renderer == null || _reels[parameters.ReelNumber] == null)
			{
				return;
			}

			_renderer.PostStateMachineEvent(GetRendererState(parameters.AnimationNumber));
			_reels[parameters.ReelNumber].PostStateMachineEvent(GetReelState(parameters.AnimationNumber));
		}

		public virtual void Stop(IReelActivatorParameters parameters)
		{
			if (parameters.ReelNumber >= _reels.Length || _renderer == null || _reels[parameters.ReelNumber] == null)
			{
				return;
			}

			_renderer.PostStateMachineEvent(Default);
			_reels[parameters.ReelNumber].PostStateMachineEvent(Default);
		}

		public virtual float AnimationDuration(IReelActivatorParameters parameters)
		{
			if (parameters.ReelNumber >= _reels.Length || _renderer == null || _reels[parameters.ReelNumber] == null)
			{
				return 0;
			}

			string stateId = GetRendererState(parameters.AnimationNumber);
			// Unknown animation numbers map to "default", so the duration is then that state's
			// enter action, if it has one.
			var state = _renderer.StateMachine.FindStateById(stateId);
			if (state == null || state.EnterAction == null)
			{
				return 0;
			}

			return state.EnterAction.DurationInMilliseconds;
		}
		#endregion

		#region Private

		private string GetReelState(int id)
		{
			switch (id)
			{
				case 0:
					return TopState;
				case 1:
					return CenterState;
				case 2:
					return BottomState;
				case CycleId:
					return LoopState;
				default:
					return Default;
			}
		}

		/// <summary>
		/// Numbers 0, 1 and 2 all share the expand animation, so only the reel state tells them
		/// apart.
		/// </summary>
		private string GetRendererState(int id)
		{
			switch (id)
			{
				case 0:
					return ExpandAnim;
				case 1:
					return ExpandAnim;
				case 2:
					return ExpandAnim;
				case CycleId:
					return FullAnim;
				default:
					return Default;
			}
		}

		#endregion
	}
}
