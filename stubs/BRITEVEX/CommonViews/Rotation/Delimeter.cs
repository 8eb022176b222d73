// Stand-in for the common views' sector delimiter (BRITEVEX.CommonViews.Rotation): whether a wheel at the given angle
// has a sector edge (within the delimiter's radius, in degrees) under the pointer.
using System;

namespace BRITEVEX.CommonViews.Rotation
{
    public class Delimeter
    {
        private readonly float _sectorRange;
        private readonly float _centerAngle;
        private readonly float _radius;
        private float _angle;

        public Delimeter(float sectorRange, float centerAngle, float radius)
        {
            _sectorRange = sectorRange;
            _centerAngle = centerAngle;
            _radius = radius;
        }

        public void OnWheelUpdate(float angle, float velocity, float timeUntilStop)
        {
            _angle = angle;
        }

        public bool IsInDelimeter()
        {
            // The pointer sits on a sector's centre at angle 0; the edges are half a sector away from the centres.
            var fromEdge = ((_angle + _centerAngle) % _sectorRange + _sectorRange) % _sectorRange;
            return Math.Min(fromEdge, _sectorRange - fromEdge) <= _radius;
        }
    }
}
