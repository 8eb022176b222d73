/*
 * Replays a precomputed ball path frame by frame. Start hooks Update onto the frame pulse, and
 * each frame advances simulated time and integrates the position under constant gravity. Once the
 * next queued checkpoint's time is reached, the ball snaps to that checkpoint and pin hits raise
 * PinCollision. At the path's total time the player unhooks, hides the ball and raises
 * AnimationEnded, and Dispose unhooks early.
 */
using System;
using System.Collections.Generic;
using Monosyne;
using BRITEVEX.Pachinko.Simulation.Model;

namespace BRITEVEX.Pachinko.Simulation
{
	public class PachinkoPathPlayer : IDisposable
	{
		private readonly IPachinkoBall _ball;
		private readonly Queue<PachinkoPathCheckPoint> _path;
		private readonly IFramePulse _framePulse;
		private readonly float _totalTime;

		private readonly Vector2D _gravity;

		private Vector2D _velocity;
		private PachinkoPathCheckPoint _nextCheckPoint;
		private float _simulationTime;

		private bool _initialized;

		public event Action<int> PinCollision = a => { };

		public event Action AnimationEnded = () => { };

		public PachinkoPathPlayer(PachinkoPath path, IPachinkoBall ball, IFramePulse framePulse)
		{
			_path = new Queue<PachinkoPathCheckPoint>(path.Path);
			_velocity = Vector2D.Zero;
			_totalTime = path.TotalTime;
			_ball = ball;
			_framePulse = framePulse;
			_simulationTime = 0f;
			// The first checkpoint is taken here, so the queue holds only the later ones; an empty
			// path leaves null and the ball just falls until the total time.
			_nextCheckPoint = _path.Count > 0 ? _path.Dequeue() : null;
			_gravity = new Vector2D(0f, path.Gravity);
		}

		public void Start()
		{
			_framePulse.FramePulsate -= Update;
			// Removing before adding keeps repeated Start calls from hooking Update twice.
			_framePulse.FramePulsate += Update;
		}

		private void Update(float deltaTime)
		{
			if (!_initialized)
			{
				_ball.Show();
				_initialized = true;
			}
			var framePlayDeltaTime = deltaTime;
			_simulationTime += framePlayDeltaTime;
			// This is checked before any checkpoint, so checkpoints timed at or after the total
			// time are never applied.
			if (_simulationTime >= _totalTime)
			{
				_framePulse.FramePulsate -= Update;
				_ball.Hide();
				AnimationEnded();
				return;
			}
			// At most one checkpoint is applied per frame, and the rest of the frame is integrated
			// from its time: a checkpoint at 1.00 reached as time goes 0.98 to 1.01 snaps the
			// ball, then moves it for 0.01.
			if (_nextCheckPoint != null && _simulationTime >= _nextCheckPoint.Time)
			{
				var previousTime = _nextCheckPoint.Time;
				CheckPoint();
				UpdatePosition(_simulationTime - previousTime);
				return;
			}
			UpdatePosition(framePlayDeltaTime);
		}

		private void UpdatePosition(float deltaTime)
		{
			// Uses p += v·dt + g·dt²/2 and then v += g·dt; with v zero, gravity 10 and dt 0.1, the
			// ball moves 0.05 and v becomes 1.
			_ball.Position = Vector2D.Add(_ball.Position, Vector2D.Add(Vector2D.Multiply(_velocity, deltaTime), Vector2D.Multiply(_gravity, 0.5f * deltaTime * deltaTime)));
			_velocity = Vector2D.Add(_velocity, Vector2D.Multiply(_gravity, deltaTime));
		}

		private void CheckPoint()
		{
			_ball.Position = _nextCheckPoint.Position;
			_velocity = _nextCheckPoint.Speed;
			if (_nextCheckPoint.PinId != -1)
			{
				PinCollision(_nextCheckPoint.PinId);
			}
			_nextCheckPoint = _path.Count > 0 ? _path.Dequeue() : null;
		}

		public void Dispose()
		{
			_framePulse.FramePulsate -= Update;
		}

		public delegate PachinkoPathPlayer Factory(PachinkoPath path, IPachinkoBall ball, IFramePulse framePulse);
	}
}
