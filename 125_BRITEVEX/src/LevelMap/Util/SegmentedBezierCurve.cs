/*
 * Approximates a cubic Bezier curve by a chain of straight segments, so positions and angles along
 * it can be looked up by travelled distance. RebuildSegments samples the curve, stores cumulative
 * distances and smoothed angles for each segment, and raises CurveChanged. TryFindSegment turns a
 * distance into a segment index, which CalculatePosition and CalculateAngle then interpolate
 * within.
 */
using System;
using Monosyne;
using Monosyne.Ext;

namespace BRITEVEX.LevelMap.Util
{
	public class SegmentedBezierCurve
	{
		private LineSegment[] _segments;

		private int _segmentsCount;

		private float _totalLength;

		/// <summary>
		/// Starts with an empty handler, so it can be raised without a null check.
		/// </summary>
		public event Action<SegmentedBezierCurve> CurveChanged = a => {};
		
		public readonly Vector2D[] Points = new Vector2D[4];
		
		public SegmentedBezierCurve(Vector2D p0 = default(Vector2D), Vector2D p1 = default(Vector2D), Vector2D p2 = default(Vector2D), Vector2D p3 = default(Vector2D), int segmentsCount = 10)
		{
			RebuildSegments(p0, p1, p2, p3, segmentsCount);
		}
		
		public float TotalLength
		{
			get { return _totalLength; }
		}

		public int SegmentsCount
		{	
			get { return _segmentsCount; }
			set
			{
				_segmentsCount = value;
				RebuildSegments(Points[0], Points[1], Points[2], Points[3], _segmentsCount);
			}
		}

		public void RebuildSegments(Vector2D p0 = default(Vector2D), Vector2D p1 = default(Vector2D), Vector2D p2 = default(Vector2D), Vector2D p3 = default(Vector2D), int segmentsCount = -1)
		{
			// An argument equal to the default vector keeps the point already stored, so this
			// method cannot set a point to the zero vector.
			Points[0] = p0.Equals(default(Vector2D)) ? Points[0] : p0;
			Points[1] = p1.Equals(default(Vector2D)) ? Points[1] : p1;
			Points[2] = p2.Equals(default(Vector2D)) ? Points[2] : p2;
			Points[3] = p3.Equals(default(Vector2D)) ? Points[3] : p3;

			// Zero or negative counts, the -1 default included, keep the current count.
			if (segmentsCount > 0)
				_segmentsCount = segmentsCount;

			if (_segments == null || _segments.Length != _segmentsCount)
				_segments = new LineSegment[_segmentsCount];

			for (int i = 0; i < _segments.Length; i++)
				_segments[i] = new LineSegment();
			
			float totalLength = 0f;
			LineSegment lastSegment = null;
			var prevPoint = Points[0];
			for (int i = 0; i < _segments.Length; i++)
			{
				lastSegment = _segments[i];
				lastSegment.A = prevPoint;
				// Segment i ends at curve parameter (i + 1) / n; with n = 10, segment 0 runs from
				// t = 0 to t = 0.1.
				lastSegment.B = BezierInterpolations.Cubic.CalculateBezierPoint((i + 1f) / _segments.Length, Points[0], Points[1], Points[2], Points[3]);
				prevPoint = lastSegment.B;
				lastSegment.DistanceA = totalLength;
				totalLength += lastSegment.Length;
				lastSegment.DistanceB = totalLength;
				
				var curAngle = lastSegment.Angle;
				// Each inner joint gets the mean of the two adjacent segment angles (10 and 30
				// give 20), stored as the previous segment's AngleB and this segment's AngleA. The
				// first AngleA and the last AngleB keep their segment's own angle.
				if (i > 0)
				{
					var prevSegment = _segments[i - 1];
					prevSegment.AngleB = (prevSegment.Angle + lastSegment.Angle) / 2;
					curAngle = prevSegment.AngleB;
				}
				lastSegment.AngleA = curAngle;
			}
			_totalLength = totalLength;
			if (lastSegment != null)
				lastSegment.AngleB = lastSegment.Angle;
			
			CurveChanged(this);
		}

		/// <summary>
		/// Scans segments in order and takes the first one where Vector2D.Intersection reports a
		/// crossing no farther than the segment's length from its start A. It returns that
		/// crossing's distance along the curve.
		/// </summary>
		public bool GetIntersectLocation(Vector2D pointA, Vector2D pointB, out float location)
		{
			Vector2D intersection = default(Vector2D);
		    for(int i = 0; i < _segments.Length; i++)
			{
				var segment = _segments[i];
				if (Vector2D.Intersection(ref pointA, ref pointB, ref segment.A, ref segment.B, ref intersection))
				{
					var dist = Vector2D.Distance(segment.A, intersection);
					if (dist <= segment.Length)
					{
						location = segment.DistanceA + dist;
						return true;
					}
				}
			}

			location = 0;
			return false;
	    }

		public bool TryFindSegment(float inlinePosition, ref int fromSegmentId)
		{
			var result = TryFindSegment(inlinePosition, fromSegmentId);
			if (result == -1)
				return false;

			fromSegmentId = result;
			return true;
		}

		public int TryFindSegment(float inlinePosition, int fromSegmentId = 0)
		{
			if (!ValidateSegmentId(fromSegmentId))
				return -1;
			
			// Linear scan from the given index. A position on a shared end matches the earlier
			// segment, and a position beyond TotalLength or before the start segment gives -1.
			for (int i = fromSegmentId; i < _segments.Length; i++)
			{
				var segment = _segments[i];

				if (inlinePosition >= segment.DistanceA && inlinePosition <= segment.DistanceB)
					return i;
			}

			return -1;
		}

		public Vector2D CalculatePosition(int segmentId, float inlinePosition)
		{
			if (!ValidateSegmentId(segmentId))
				return Vector2D.Zero;
			
			var segment = _segments[segmentId];
			// t is the fraction of this segment covered and is not clamped, so a position outside
			// the segment extrapolates past its ends.
			var t = (inlinePosition - segment.DistanceA) / segment.Length;
			return segment.GetPoint(t);
		}

		public float CalculateAngle(int segmentId, float inlinePosition)
		{
			if (!ValidateSegmentId(segmentId))
				return 0;
			
			var segment = _segments[segmentId];
			var t = (inlinePosition - segment.DistanceA) / segment.Length;
			return segment.GetAngle(t);
		}

		private bool ValidateSegmentId(int segmentId)
		{
			return (segmentId >= 0 && segmentId < _segments.Length);
		}
	}

	class LineSegment
	{
		public Vector2D A;

		public Vector2D B;

		public float DistanceA;

		public float DistanceB;

		public float AngleA;

		public float AngleB;
		
		public float Length
		{
			get { return Vector2D.Distance(A, B); }
		}

		public Vector2D GetPoint(float t)
		{
			return Vector2D.LinearInterpolation(A, B, t);
		}

		public float GetAngle(float t)
		{
			return AngleA + (AngleB - AngleA) * t;
		}

		public float Angle
		{
			get { return Vector2D.Angle(ref A, ref B); }
		}
	}
}
