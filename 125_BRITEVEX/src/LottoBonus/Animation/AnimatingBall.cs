/*
 * Moves one scene node each frame along a gravity-driven path, keeps it against a circular
 * boundary and a floor line, and relaunches it with a random speed whenever it reaches the floor.
 * Start sets the flags, gives an initial vertical speed and subscribes to the frame pulse. Stop
 * only clears _isAnimating, so the ball keeps moving until its next landing, where StopAnimation
 * raises OnStop and unsubscribes. Dispose ends it at once through the same guarded path. Each
 * frame works in the parent's world space and converts back to local coordinates.
 */
using System;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.LottoBonus.Animation
{
    public class AnimatingBall : IDisposable
    {
        /// <summary>
        /// The no-op default means OnStop(this) can be invoked even when nobody subscribed.
        /// </summary>
        public event Action<AnimatingBall> OnStop = _ => { };

        private readonly ControlNode _scene;
        private readonly AnimatorConfiguration _configuration;
        private readonly float _sphereX;
        private readonly float _sphereY;
        private readonly Random _random;
        private readonly float _sphereRR;
        private readonly float _downY;

        private Vector2D _startSpeed;
        private TimeSpan _startTime;
        private bool _isAnimating;
        private bool _isStopped;

        /// <summary>
        /// The circle centre is shifted by the ball radius times the configuration coefficients,
        /// and the squared radius is stored so OnFramePulsate avoids a second square root. Example
        /// with CoefficientForR -0.6, sphereY 100, sphereR 200, ballR 10: r = 194, _sphereY = 108,
        /// _downY = 108 + 194 - 7 = 295.
        /// </summary>
        public AnimatingBall(ControlNode scene, AnimatorConfiguration configuration, float sphereX, float sphereY, float sphereR, float ballR, Random random)
        {
            _scene = scene;
            _configuration = configuration;
            _sphereX = sphereX + configuration.CoefficientForX * ballR;
            _sphereY = sphereY + configuration.CoefficientForY * ballR;
            var r = sphereR + configuration.CoefficientForR * ballR;
            _sphereRR = r * r;
            _downY = _sphereY + r + configuration.CoefficientForDownY * ballR;
            _random = random;
        }

        public void Start()
        {
            _isAnimating = true;
            _isStopped = false;
            Reset(true);
            _scene.FramePulse.FramePulsate += OnFramePulsate;
        }

        public void Stop()
        {
            _isAnimating = false;
        }

        public void Dispose()
        {
            StopAnimation();
        }

        /// <summary>
        /// The _isStopped guard makes OnStop fire at most once per Start, whether the end comes
        /// from a landing after Stop or from Dispose.
        /// </summary>
        private void StopAnimation()
        {
            if (_isStopped)
            {
                return;
            }
            _isStopped = true;
            OnStop(this);
            _scene.FramePulse.FramePulsate -= OnFramePulsate;
        }

        private void Reset(bool isStart = false)
        {
            // At start the ball only gets a vertical speed, random in [0, StartSpeedY). On later
            // relaunches each axis is random between its configured minimum and maximum.
            _startSpeed = isStart ? new Vector2D(0, (float) _random.NextDouble() * _configuration.StartSpeedY) : new Vector2D((float) _random.NextDouble() * (_configuration.MaxSpeedX - _configuration.MinSpeedX) + _configuration.MinSpeedX, (float) _random.NextDouble() * (_configuration.MaxSpeedY - _configuration.MinSpeedY) + _configuration.MinSpeedY);
        }

        private void OnFramePulsate(float frameTime)
        {
            // A default _startTime marks the first frame, so the gravity clock starts on the first
            // pulse rather than in Start.
            if (_startTime == default(TimeSpan))
            {
                _startTime = _scene.Game.TotalTime;
            }
            // msT counts milliseconds since the last launch. The vertical speed grows linearly
            // with it by G, and each axis moves by its speed times frameTime.
            var msT = (float) (_scene.Game.TotalTime - _startTime).TotalMilliseconds;
            var speedX = _startSpeed.X;
            var speedY = _startSpeed.Y + _configuration.G * msT;
            var distanceX = speedX * frameTime;
            var distanceY = speedY * frameTime;

            var position = _scene.TransformModel.Position;
            var pos = new Vector2D(position.X + distanceX, position.Y + distanceY);

            var wPos = _scene.Parent.TransformModel.TransformVector(ref pos);

            var dY = _sphereY - wPos.Y;
            // dX is the half-width of the circle at the ball's height. Math.Abs keeps the square
            // root from being NaN when the ball is farther from the centre line than the radius.
            var dX = (float) Math.Sqrt(Math.Abs(_sphereRR - dY * dY));
            // The sideways clamp runs only when the ball moves horizontally, so the first launch,
            // which has zero X speed, is never pushed to the circle's edge.
            if (Math.Abs(distanceX) > 0)
            {
                float sphereX;
                bool isDown = false;
                // The side of the centre decides which edge applies. Past that edge, X is pinned
                // to the edge.
                if (wPos.X > _sphereX)
                {
                    sphereX = _sphereX + dX;
                    if (wPos.X > sphereX)
                    {
                        isDown = true;
                    }
                }
                else
                {
                    sphereX = _sphereX - dX;
                    if (wPos.X < sphereX)
                    {
                        isDown = true;
                    }
                }

                if (isDown)
                {
                    wPos.X = sphereX;
                    if (wPos.Y > _sphereY)
                    {
                        // Below the centre, part of this frame's drop is taken back. Example with
                        // distanceY 10 and SlowSpeedY 0.2: Y is pulled back by 8, for a net fall
                        // of 2.
                        wPos.Y -= distanceY * (1 - _configuration.SlowSpeedY);
                    }
                }
            }
            // The floor is a hard limit, so the ball never ends a frame below _downY.
            wPos.Y = Math.Min(wPos.Y, _downY);

            _scene.TransformModel.Position = _scene.Parent.TransformModel.InvertTransformVector(ref wPos);
            // Because of the Math.Min clamp, a landing leaves Y at _downY. The ball is then
            // relaunched with a new speed and clock, and it stops here only if Stop was called
            // earlier.
            if (Math.Abs(wPos.Y - _downY) < 0.00001f)
            {
                Reset();
                _startTime = _scene.Game.TotalTime;
                if (!_isAnimating)
                {
                    StopAnimation();
                }
            }
        }
    }
}
