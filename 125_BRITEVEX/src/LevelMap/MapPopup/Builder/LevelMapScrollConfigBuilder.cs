/*
 * Builds a segmented Bezier curve from the popup's four control points. It converts several screen
 * x positions into distances along the curve by intersecting each with a vertical line. The start
 * offset, progress focus, finish-map focus and avatar focus are distances from the curve's start,
 * while the finish gap is measured from its end. Any x that misses the curve makes Build throw.
 */
using System.IO;
using Monosyne;
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Util;

namespace BRITEVEX.LevelMap.MapPopup.Builder
{
    public class LevelMapScrollConfigBuilder : ILevelMapScrollConfigBuilder
    {
        public LevelMapScrollConfig Build(ILevelMapPopupScroll parameters)
		{
			var curveModelSteps = 10;
			var curve = new SegmentedBezierCurve(parameters.P0, parameters.P1, parameters.P2, parameters.P3, curveModelSteps);
			return new LevelMapScrollConfig(curve, 
				CalculateStartOffset(curve, parameters.ScrollStartX),
				CalculateFinishGap(curve, parameters.ScrollFinishX),
				CalculateProgressFocusOffset(curve, parameters.ProgressFocusX),
				GetCurveLocationByX(curve, parameters.FinishMapFocusX),
				GetCurveLocationByX(curve, parameters.AvatarFocusDistanceX)
			);
		}

		private static float CalculateStartOffset(SegmentedBezierCurve curveModel, float verticalX)
		{
			return GetCurveLocationByX(curveModel, verticalX);
		}

		private static float CalculateFinishGap(SegmentedBezierCurve curveModel, float verticalX)
		{
			var verticalLocation = GetCurveLocationByX(curveModel, verticalX);
			// For example, a curve of length 1000 crossed at location 900 gives a gap of 100.
			return curveModel.TotalLength - verticalLocation;
		}

		private static float CalculateProgressFocusOffset(SegmentedBezierCurve curveModel, float verticalX)
		{
			return GetCurveLocationByX(curveModel, verticalX);
		}

		private static float GetCurveLocationByX(SegmentedBezierCurve curve, float px)
		{
			// A long vertical segment at x = px is intersected with the curve. If none is found,
			// InvalidDataException is thrown and no config is produced.
			var topPoint = new Vector2D(px, -50000f);
			var bottomPoint = new Vector2D(px, 50000f);
			if (!curve.GetIntersectLocation(topPoint, bottomPoint, out var location))
			{
				throw new InvalidDataException($"Vertical on x:{px} doesn't intersect curve.");
			}

			return location;
		}
    }
}
