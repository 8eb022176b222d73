/*
 * Video sprite whose video can be swapped at run time and played by driving its frame index.
 * SetDecoder loads the named video and records its size, its frame count and a duration that
 * assumes 12 frames per second, so 24 frames give 2000 ms. Start stops any running playback, then
 * interpolates Frame from 0 to the frame count over that duration.
 */
using Monosyne;
using Monosyne.Content;
using Monosyne.Ext.Utils;
using Monosyne.Scene.V3;

namespace BRITEVEX.Machines.Slots.Games.Common
{
	public class VideoSceneObjectWithDynamicDecoder : VideoSpriteNode
	{
		private Animator _animator;

		public Vector2D VideoSize { get; private set; }

		public uint DurationInFrames { get; private set; }

		public int Duration { get; private set; }

		public VideoSceneObjectWithDynamicDecoder(Game game, IContentManager manager)
			: base(game, manager)
		{
		}

		public void Start()
		{
			Stop();
			_animator = new Animator(Game.FramePulse);
			_animator.LinearInterpolation(Duration, 0, DurationInFrames, frameNum => Frame = (int) frameNum);
		}

		public void Stop()
		{
			if (_animator != null)
			{
				_animator.Dispose();
				_animator = null;
			}
		}

		public void SetDecoder(string videoName)
		{
			VideoName = videoName;
			ReInitialize();
			VideoSize = new Vector2D(
				VideoFrameSource.Description.FrameWidth,
				VideoFrameSource.Description.FrameHeight);
			DurationInFrames = VideoFrameSource.Description.TotalFrames;
			Duration = (int)System.Math.Round((DurationInFrames) * 1000 / 12.0f);
		}
	}
}
