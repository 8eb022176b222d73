// Stand-in for the framework's tween library (SF.Common.TinyTween.Vector2Tween): moves a point from start to end over
// a duration along an easing curve, advanced by Update.
using System;
using Monosyne;

namespace SF.Common.TinyTween
{
    public class Vector2Tween
    {
        private Vector2D _start;
        private Vector2D _end;
        private float _duration;
        private float _elapsed;
        private Func<float, float> _scale;

        public TweenState State { get; private set; } = TweenState.Stopped;

        public Vector2D CurrentValue { get; private set; }

        public void Start(Vector2D start, Vector2D end, float duration, Func<float, float> scaleFunc)
        {
            _start = start;
            _end = end;
            _duration = duration;
            _elapsed = 0f;
            _scale = scaleFunc;
            CurrentValue = start;
            State = TweenState.Running;
        }

        public void Update(float elapsedTime)
        {
            if (State != TweenState.Running)
            {
                return;
            }

            _elapsed += elapsedTime;
            if (_elapsed >= _duration)
            {
                _elapsed = _duration;
                CurrentValue = _end;
                State = TweenState.Completed;
                return;
            }

            CurrentValue = Vector2D.LinearInterpolation(_start, _end, _scale(_elapsed / _duration));
        }
    }
}
