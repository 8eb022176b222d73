/*
 * Draws one extra icon per reel on a fake line below the visible rows, using the drawable ID taken
 * from an IDrawableSnapshot source. A reel becomes eligible for display when it stops or reverses
 * direction. On the first eligible frame the ID is read once into a per-reel IconsInfo. While the
 * reel is stopped, the icon sits at the fake line position. While it moves, the icon follows one
 * symbol height below a cached entity at line FakeLineIndex - 1. Once the icon's Y reaches the
 * fake line Y plus offsetRatio symbol heights, display stops and all per-reel state is reset until
 * the next stop or reversal.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Scene.V3;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.ReelsEngine;
using Index = Monosyne.Entities.Index;

namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot
{
    /// <summary>
    /// System, that draws icon in the bottom line.
    /// Drawn icons select from reels via DrawableIndex.
    /// Source entities select from reels via PositionInReel, that equal fake line index - 1
    /// </summary>
    public class BottomLineRenderSystem : AbstractBottomLineSystem {
        private readonly IDrawableSnapshot _drawableSource;
        private readonly Index _drawIndex;
        private readonly Index _reelIndex;
        private readonly Index _lineIndex;
        private readonly Index _posIndex;
        private readonly Filter _filter;
        private readonly IArrayHolder<Entity> _entities;
        private Vector2D[] _fakeLinePosition;
        /// <summary>
        /// Per-reel cutoff. The icon is drawn only while its Y is strictly below this value.
        /// </summary>
        private double[] _maxFakeYPosition;
        private IconsInfo[] _snapshot;
        private Entity[] _sourceLine;
        /// <summary>
        /// Row index of the fake line, computed as LineCount minus AdditionalLines.
        /// </summary>
        protected readonly int FakeLineIndex;
        /// <summary>
        /// Bit per reel: set once the snapshot icon has been read for the current display cycle, so
        /// the source is queried only once per cycle.
        /// </summary>
        private int _fakeIconMask;
        /// <summary>
        /// Bit per reel: set by stop and direction-change events, and cleared when the icon passes
        /// its cutoff.
        /// </summary>
        private int _showIconMask;

        /// <param name="reelEngine">ReelEngine, contains new line and entities</param>
        /// <param name="drawableSource">Source of drawable icon IDs from reel under reels</param>
        /// <param name="offsetRatio">From 0.3 to 0.8</param>
        public BottomLineRenderSystem(ReelEngine reelEngine, IDrawableSnapshot drawableSource, double offsetRatio = 0.60): base(reelEngine) {
            // Runs before any field is set, so an invalid ratio fails the constructor outright.
            VerifyRatio(offsetRatio);
            _drawableSource = drawableSource;
            FakeLineIndex = _reelEngine.InternalConfig.LineCount - _reelEngine.InternalConfig.AdditionalLines;
            _fakeIconMask = 0;
            _showIconMask = 0;
            _drawIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            _posIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.Position);
            _reelIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            _lineIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.PositionInReel);
            _filter = _reelEngine.EntitiesEngine.GetFilterByIndex(_drawIndex, _posIndex, _reelIndex, _lineIndex);
            _entities = _reelEngine.EntitiesEngine.GetEntities(_filter);
            CreateCollections(offsetRatio);
        }

        public override void Update(GameTime time) {
            UpdateDrawableIcons();
        }

        /// <summary>
        /// The result is the top-left of the fake row for the reel. For example, with SymbolSize
        /// (120, 100), Offset.X 10.5 and FakeLineIndex 3, reel 2 gives X = ceil(250.5) = 251 and Y
        /// = 300.
        /// </summary>
        protected virtual Vector2D CalculateFakePosition(int reel) {
            var config = _reelEngine.InternalConfig;
            var fakeLinePositionY = FakeLineIndex * config.SymbolSize.Y;
            var fakeLinePositionX = (float)Math.Ceiling(reel * config.SymbolSize.X + config.Offset.X);
            return new Vector2D(fakeLinePositionX, fakeLinePositionY);
        }

        private void CreateCollections(double offsetRatio) {
            var reelCount = _reelEngine.InternalConfig.ReelCount;
            _snapshot = new IconsInfo[reelCount];
            _fakeLinePosition = new Vector2D[reelCount];
            _maxFakeYPosition = new double[reelCount];
            _sourceLine = new Entity[reelCount];
            for (var i = 0; i < reelCount; i++) {
                _fakeLinePosition[i] = CalculateFakePosition(i);
                // Continuing that example with offsetRatio 0.6, the cutoff is 300 + 100 × 0.6 =
                // 360.
                _maxFakeYPosition[i] = _fakeLinePosition[i].Y + _reelEngine.InternalConfig.SymbolSize.Y * offsetRatio;
            }
        }

        private static void VerifyRatio(double offsetRatio) {
            if (0.3 > offsetRatio || offsetRatio > 0.8) {
                throw new ArgumentOutOfRangeException("offsetRatio", string.Format("OffsetRatio has wrong value: {0}, it must be in range [{1} - {2}]", offsetRatio, 0.3, 0.8));
            }
        }

        /// <summary>
        /// Reels outside the show mask draw nothing and cost only the mask test. The icon is added
        /// to DrawableIcons again on every frame it should be visible.
        /// </summary>
        private void UpdateDrawableIcons() {
            var reelCount = _reelEngine.InternalConfig.ReelCount;

            for (var i = 0; i < reelCount; i++) {
                if (!IsShowBottomIcon(i)) continue;
                UpdateSnapshotIcon(i);
                var drawIcon = UpdateIconPosition(i);

                if (drawIcon) {
                    _reelEngine.IconRenderObject.DrawableIcons.Add(_snapshot[i]);
                }
                else {
                    // When the icon crosses the cutoff, the reel stays hidden until the next stop
                    // or direction-change event sets its show bit again.
                    StopShowIcon(i);
                }
            }
        }

        private void UpdateSnapshotIcon(int reel) {
            // ForciblyUpdateSnapshotIcon can set the bit early, in which case the ID it read is
            // kept.
            if (IsFakeIconWasApply(reel)) return;
            SetSnapshotIcon(reel, _drawableSource.GetDrawableId(reel));
            SetMaskValue(ref _fakeIconMask, reel);
        }

        private bool UpdateIconPosition(int reel) {
            // A stopped reel always uses the fake line position. That position is below the cutoff
            // whenever SymbolSize.Y is positive, so a stopped reel keeps drawing its icon.
            _snapshot[reel].Position = IsReelStoped(reel) ? _fakeLinePosition[reel] : CalculateIconPosition(reel);
            return _snapshot[reel].Position.Y < _maxFakeYPosition[reel];
        }

        private Vector2D CalculateIconPosition(int reel) {
            // icon calculate in fake line position
            var result = _fakeLinePosition[reel];
            // The source entity is looked up only when none is cached. It stays cached until
            // StopShowIcon, so the icon keeps tracking the same entity even after that entity's
            // line index changes.
            if (_sourceLine[reel] != null || UpdateSourceLine(reel)) {
                // source line can be change (because it has moved) or do not exists
                var sourceLine = _sourceLine[reel];
                if (sourceLine != null) {
                    var sourcePosition = sourceLine.Get<Vector2D>(_posIndex);
                    result = new Vector2D(sourcePosition.X, sourcePosition.Y + _reelEngine.InternalConfig.SymbolSize.Y);
                }
            }
            return result;
        }

        private bool UpdateSourceLine(int reel) {
            var entities = _entities.Array;
            // The source is the entity in the row directly above the fake line. The icon is placed
            // one symbol height below it.
            var sourceLineIndex = FakeLineIndex - 1;
            foreach (var entity in entities) {
                // This is a linear scan, and the first entity matching both reel and row is used.
                // If none matches, the icon stays at the fake line position for this frame and the
                // search is repeated next frame.
                if (entity.Get<int>(_reelIndex) != reel || entity.Get<int>(_lineIndex) != sourceLineIndex) continue;
                _sourceLine[reel] = entity;
                return true;
            }
            return false;
        }

        private void ResetSnapshotIcon(int reel) {
            SetSnapshotIcon(reel, -1);
        }

        private void ResetSourceLine(int reel) {
            _sourceLine[reel] = null;
        }

        private void SetSnapshotIcon(int reel, int drawId) {
            _snapshot[reel].Id = drawId;
            _snapshot[reel].Icon = GetIcon(reel, drawId);
        }

        private AbstractNode GetIcon(int reel, int drawId) {
            return _reelEngine.IconModel.Icon(reel, drawId, false);
        }

        protected bool IsFakeIconWasApply(int reel) {
            var maskValue = 1 << reel;
            return (_fakeIconMask & maskValue) == maskValue;
        }

        private bool IsShowBottomIcon(int reel) {
            var maskValue = 1 << reel;
            return (_showIconMask & maskValue) == maskValue;
        }

        /// <summary>
        /// Clears both masks, sets the ID to -1 and drops the cached source entity, so the next
        /// display cycle starts fresh.
        /// </summary>
        private void StopShowIcon(int reel) {
            RemoveMaskValue(ref _showIconMask, reel);
            RemoveMaskValue(ref _fakeIconMask, reel);
            ResetSnapshotIcon(reel);
            ResetSourceLine(reel);
        }

        /// <summary>
        /// Calls when any reel stops scrolling
        /// </summary>
        /// <param name="reel">Index of scrolling reel</param>
        public override void OnReelStoped(int reel) {
            base.OnReelStoped(reel);
            // The inherited handler has already marked the reel as stopped, so from the next
            // Update the icon is pinned to the fake line.
            SetMaskValue(ref _showIconMask, reel);
        }

        /// <summary>
        /// Calls when any reel changes a scrolling direction
        /// </summary>
        /// <param name="reel">Index of scrolling reel</param>
        public override void OnReelDirectionChange(int reel) {
            base.OnReelDirectionChange(reel);
            // A reversal starts a display cycle while the reel is still moving, so the icon
            // follows the source entity instead of sitting still.
            SetMaskValue(ref _showIconMask, reel);
        }

        /// <summary>
        /// Re-reads the ID even if one was already taken in this cycle, and marks it as taken. It
        /// does not set the show bit, so nothing is drawn until a stop or reversal does.
        /// </summary>
        public void ForciblyUpdateSnapshotIcon(int reel) {
            SetSnapshotIcon(reel, _drawableSource.GetDrawableId(reel));
            SetMaskValue(ref _fakeIconMask, reel);
        }
    }
}
