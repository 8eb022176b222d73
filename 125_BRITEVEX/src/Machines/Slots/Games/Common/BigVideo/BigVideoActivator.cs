using System.Collections.Generic;
using System.Linq;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine.BaseGame;
using BRITEVEX.Machines.Slots.Games.Common.SuperStacks;

namespace BRITEVEX.Machines.Slots.Games.Common.BigVideo
{
	/// <summary>
	/// Pairs a big video object with an optional background node used only for icons outside the
	/// high-icon set. Start places the background and then starts the video, and Stop resets the
	/// background and then stops the video. The background is positioned relative to where it stood
	/// when the activator was built.
	/// </summary>
	public class BigVideoActivator
	{
		protected const string BgStateTemplate = "show_{0}_{1}";
		private const string DefaultStateTemplate = "default";

		private readonly IEnumerable<int> _highIcons;
		private readonly IBigVideoObject _bigVideo;
		private readonly ControlNode _lowIconBg;
		private readonly Vector2D _symbolSize;
		private readonly Vector2D _bgInitPosition;
        
		public BigVideoActivator(IBigVideoObject bigVideo, ControlNode lowIconBg, Vector2D symbolSize, IEnumerable<int> highIcons)
		{
			_bigVideo = bigVideo;
			_lowIconBg = lowIconBg;
			_symbolSize = symbolSize;
			_highIcons = highIcons;

			if (_lowIconBg != null)
			{
				// The position is captured once so that each placement is an offset from the
				// original spot rather than adding up across spins.
				_bgInitPosition = _lowIconBg.TransformModel.Position;
			}
		}

		public void Start(BigVideoParameters parameters)
		{
			PlaceBackground(parameters);
			_bigVideo.Start(parameters);
		}

		protected virtual void PlaceBackground(BigVideoParameters parameters)
		{
			// Example: symbol 200×150 and a stack at column 2, row 1 give an offset of (400,150),
			// and a 3×2 stack posts "show_3_2".
			if (_lowIconBg != null && !_highIcons.Contains(parameters.SuperStack.IconId))
			{
				Vector2D superStackOffset = new Vector2D(_symbolSize.X * parameters.SuperStack.Position.X, _symbolSize.Y * parameters.SuperStack.Position.Y);
				_lowIconBg.TransformModel.Position = _bgInitPosition + superStackOffset;
				_lowIconBg.PostStateMachineEvent(string.Format(BgStateTemplate, parameters.SuperStack.Size.Width, parameters.SuperStack.Size.Height));
			}
		}

		protected virtual void RemoveBackground(BigVideoParameters parameters)
		{
			if (_lowIconBg != null)
			{
				// The reset is posted whatever the icon was, including high icons that never
				// showed the background.
				_lowIconBg.PostStateMachineEvent(DefaultStateTemplate);
			}
		}

		public void Stop(BigVideoParameters parameters)
		{
			RemoveBackground(parameters);
			_bigVideo.Stop(parameters);
		}

		public int AnimationDuration()
		{
			return _bigVideo.Duration;
		}
	}
}
