/*
 * Produces the linear interpolation between every start point and every end point at one shared
 * fraction, for one-to-many, many-to-one or many-to-many paths. Results fill one preallocated
 * array that is rewritten and returned on every call.
 */
using Monosyne;

namespace BRITEVEX.Machines.Slots.Components.Promotions.Progressive
{
    public class IntervalToVectorsInterpolator
    {
        private readonly Vector2D[] _from;
        private readonly Vector2D[] _to;
        private readonly Vector2D[] _positions;

        public IntervalToVectorsInterpolator(Vector2D[] fromPositions, Vector2D toPosition) : this(fromPositions, new[]
        {
            toPosition
        })
        {
        }

        public IntervalToVectorsInterpolator(Vector2D fromPosition, Vector2D[] toPositions) : this(new[]
        {
            fromPosition
        }, toPositions)
        {
        }

        public IntervalToVectorsInterpolator(Vector2D[] fromPositions, Vector2D[] toPositions)
        {
            _from = fromPositions;
            _to = toPositions;
            // Sized for every start/end pair; for example 2 starts and 3 ends give 6 slots.
            _positions = new Vector2D[_from.Length * _to.Length];
        }

        public Vector2D[] Interpolate(float interval)
        {
            for (var i = 0; i < _from.Length; i++)
            {
                for (var j = 0; j < _to.Length; j++)
                {
                    // Slots are grouped by start index: with 3 ends, start 1 and end 2 land in
                    // slot 3*1+2 = 5.
                    Vector2D.LinearInterpolation(ref _from[i], ref _to[j], interval, out _positions[_to.Length * i + j]);
                }
            }

            // The same array instance comes back on every call, so earlier results are
            // overwritten.
            return _positions;
        }
    }
}
