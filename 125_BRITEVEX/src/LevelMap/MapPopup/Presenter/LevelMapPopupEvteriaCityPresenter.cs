/*
 * On every frame, places the city marker at the map's last location on the curve. That location is
 * shifted by the current scroll offset and looked up on the curve. If it lands on a segment, the
 * view shows the marker at that segment's position and angle; otherwise the marker is hidden.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper;
using BRITEVEX.LevelMap.MapPopup.Helper.FramePulse;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Util;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter
{
	public class LevelMapPopupEvteriaCityPresenter : PresenterBase<ILevelMapSlotoCityPresenterView>, ILevelMapPopupUpdateFrameListener
	{
		private readonly LevelMapPopupViewModel _popupViewModel;
		private readonly SegmentedBezierCurve _curveModel;

		public LevelMapPopupEvteriaCityPresenter(PresenterParameters parameters, LevelMapPopupViewModel popupViewModel) : base(parameters)
		{
			_popupViewModel = popupViewModel;
			_curveModel = _popupViewModel.CurveModel;
			
			View.RegisterFrameUpdateListener(nameof(LevelMapPopupEvteriaCityPresenter), this);
		}

		public void PopupUpdateFrame(int elapsedTime)
		{
			// The segment index starts from 0 again on every frame.
			int targetSegment = 0;
			// For example, a last location of 30 with a scroll offset of 12 gives 18 along the
			// curve.
			float location = LevelMapCalculations.GetLastLocation(_popupViewModel) - _popupViewModel.ScrollOffset;

			if (_curveModel.TryFindSegment(location, ref targetSegment))
			{
				View.SlotoCityVisible = true;
				View.SlotoCityAngle = _curveModel.CalculateAngle(targetSegment, location);
				View.SlotoCityPosition = _curveModel.CalculatePosition(targetSegment, location);
			}
			else
			{
				// A location that maps to no segment, such as one scrolled off the curve, hides
				// the marker.
				View.SlotoCityVisible = false;
			}
		}
	}
}
