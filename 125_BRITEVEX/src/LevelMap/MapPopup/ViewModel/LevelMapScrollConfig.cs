/*
 * Immutable scroll settings for the popup map: the curve the path follows and five offsets, each
 * read back through a property of the same name.
 */
using BRITEVEX.LevelMap.Util;

namespace BRITEVEX.LevelMap.MapPopup.ViewModel
{
    public class LevelMapScrollConfig
    {
        /// <summary>
        /// Empty has no curve, so CurveModel is null on it and every offset is zero.
        /// </summary>
        public static readonly LevelMapScrollConfig Empty = new LevelMapScrollConfig(null, 0, 0, 0, 0, 0);

        public readonly SegmentedBezierCurve CurveModel;

        private readonly float _scrollStartOffset;
        private readonly float _scrollFinishGap;
        private readonly float _progressFocusOffset;
        private readonly float _finishMapFocusOffset;
        private readonly float _avatarFocusOffset;

        /// <summary>
        /// Arguments are stored in the order curve, start offset, finish gap, progress focus,
        /// finish-map focus, avatar focus, so callers must pass them in that order.
        /// </summary>
        public LevelMapScrollConfig(SegmentedBezierCurve curveModel, float scrollStartOffset, float scrollFinishGap,
            float progressFocusOffset, float finishMapFocusOffset, float avatarFocusOffset)
        {
            CurveModel = curveModel;
            _scrollStartOffset = scrollStartOffset;
            _scrollFinishGap = scrollFinishGap;
            _progressFocusOffset = progressFocusOffset;
            _finishMapFocusOffset = finishMapFocusOffset;
            _avatarFocusOffset = avatarFocusOffset;
        }

        public float ScrollStartOffset => _scrollStartOffset;

        public float ScrollFinishGap => _scrollFinishGap;

        public float ProgressFocusOffset => _progressFocusOffset;

        public float FinishMapFocusOffset => _finishMapFocusOffset;

        public float AvatarFocusOffset => _avatarFocusOffset;
    }
}
