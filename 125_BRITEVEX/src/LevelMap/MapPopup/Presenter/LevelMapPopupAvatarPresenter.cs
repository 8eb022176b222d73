/*
 * Places the avatar on the popup map's curved path every frame. The constructor puts the avatar
 * model on the level named by LastMapDisplayLevel, copies that level's Location, hands the model
 * to the avatar view and registers itself as a frame listener. Each PopupUpdateFrame shifts the
 * avatar's location by the scroll offset and asks the curve for the segment that holds it. If a
 * segment is found, the view gets a position and an angle from it; if not, the avatar is hidden.
 */
using BRITEVEX.LevelMap.MapPopup.Contract;
using BRITEVEX.LevelMap.MapPopup.Helper.FramePulse;
using BRITEVEX.LevelMap.MapPopup.ViewModel;
using BRITEVEX.LevelMap.Util;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.LevelMap.MapPopup.Presenter
{
    public class LevelMapPopupAvatarPresenter : PresenterBase<ILevelMapPopupAvatarView>, ILevelMapPopupUpdateFrameListener
    {
        private readonly LevelMapPopupViewModel _popupViewModel;
        private readonly LevelMapAvatarViewModel _avatarModel;
        private readonly SegmentedBezierCurve _curveModel;

        public LevelMapPopupAvatarPresenter(PresenterParameters parameters, LevelMapPopupViewModel popupViewModel) : base(parameters)
        {
            _popupViewModel = popupViewModel;

            _avatarModel = _popupViewModel.AvatarModel;
            _curveModel = _popupViewModel.CurveModel;

            var lastMapDisplayLevel = popupViewModel.LastMapDisplayLevel;
            // TryGetModelByLevel returns null outside 1..LevelsCount, and SetCurrentLevel throws
            // on null, so LastMapDisplayLevel must be a valid level here.
            var level = popupViewModel.TryGetModelByLevel(lastMapDisplayLevel);
            _avatarModel.SetCurrentLevel(level);

            _avatarModel.Location = level.Location;

            View.AvatarView.SetData(_avatarModel);

            View.RegisterFrameUpdateListener(nameof(LevelMapPopupAvatarPresenter), this);
        }

        public void PopupUpdateFrame(int elapsedTime)
        {
            var levelIndex = 0;

            // Subtracting the scroll offset makes the location relative to the visible window,
            // e.g. location 300 with offset 120 is looked up on the curve at 180.
            var relativeLocation = _avatarModel.Location - _popupViewModel.ScrollOffset;

            if (_curveModel.TryFindSegment(relativeLocation, ref levelIndex))
            {
                View.AvatarView.Visible = true;
                View.AvatarView.Position = _curveModel.CalculatePosition(levelIndex, relativeLocation);
                View.AvatarView.Angle = _curveModel.CalculateAngle(levelIndex, relativeLocation);
            }
            else
            {
                View.AvatarView.Visible = false;
            }
        }
    }
}
