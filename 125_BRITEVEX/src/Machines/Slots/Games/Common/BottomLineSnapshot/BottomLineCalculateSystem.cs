/*
 * Records, for each reel, the drawable ID of the icon passing under the reels while that reel
 * spins, and keeps it until the reel starts again. The inherited reel-state mask marks a reel as
 * spinning from its start event until its stop event. Update samples entities only for spinning
 * reels. SetDrawableId pins a value that Update then leaves untouched until OnReelStarting clears
 * the pin. GetDrawableId returns the current value, which is -1 when none has been seen or set
 * since the reel started.
 */
using System;
using Monosyne;
using Monosyne.Entities;
using Monosyne.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using Index = Monosyne.Entities.Index;

namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot
{
    /// <summary>
    /// System, that calculates DrawableID under reels.
    /// DrawableID saves until reels will restart.
    /// </summary>
    public class BottomLineCalculateSystem : AbstractBottomLineSystem, IDrawableSnapshot {
        protected readonly Index RelocatedIndex;
        protected readonly Index DrawableIndex;
        protected readonly Index ReelIndex;
        protected readonly Index EnumerationIndex;
        protected readonly IArrayHolder<Entity> RelocatedHolder;
        /// <summary>
        /// One slot per reel. -1 means no ID is recorded yet; otherwise it holds the last relocated
        /// entity's drawable ID, or a value pinned through SetDrawableId.
        /// </summary>
        protected int[] DrawIdSnapshot;
        /// <summary>
        /// Per-reel pin. _forcedDefaultValue means the reel is not pinned. Any other value stops
        /// Update from changing that reel's snapshot.
        /// </summary>
        private int[] _forcedDrawId;

        private const int _forcedDefaultValue = int.MaxValue;

        public BottomLineCalculateSystem(ReelEngine reelEngine) : base(reelEngine) {
            DrawableIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
            RelocatedIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.RelocatedFlag);
            ReelIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
            var lineIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.LineIndex);
            EnumerationIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.EnumerationIndex);
            var filter = _reelEngine.EntitiesEngine.GetFilterByIndex(ReelIndex, EnumerationIndex, lineIndex, DrawableIndex);
            RelocatedHolder = _reelEngine.EntitiesEngine.GetEntities(filter);
            CreateDrawIdCollection(_reelEngine.InternalConfig.ReelCount);
        }

        /// <summary>
        /// If several relocated entities of one reel are seen in a single frame, the one later in
        /// the holder's array wins, because each match overwrites the slot.
        /// </summary>
        public override void Update(GameTime time) {
            for (uint i = 0; i < RelocatedHolder.Array.Length; i++) {
                var reel = RelocatedHolder.Array[i].Get<int>(ReelIndex);
                // Stopped reels keep their last recorded ID, and pinned reels keep the pinned one.
                if (IsReelStoped(reel) || IsHasForcedDrawId(reel)) continue;
                if (RelocatedHolder.Array[i].Get<int>(RelocatedIndex) > 0) {
                    var drawId = RelocatedHolder.Array[i].Get<int>(DrawableIndex);
                    SetDrawIdValue(reel, drawId, DrawIdSnapshot); 
                }
            }
        }

        private void CreateDrawIdCollection(int reelsCount) {
            DrawIdSnapshot = new int[reelsCount];
            _forcedDrawId = new int[reelsCount];
            for (var i = 0; i < reelsCount; i++) {
                SetDrawIdValue(i, _forcedDefaultValue, _forcedDrawId);
                SetDrawIdValue(i, -1, DrawIdSnapshot);
            }
        }

        /// <summary>
        /// Out-of-range reel indexes are ignored silently, so a bad index changes nothing instead
        /// of throwing.
        /// </summary>
        protected static void SetDrawIdValue(int reel, int id, int[] target) {
            if (0 <= reel && reel < target.Length) {
                target[reel] = id;
            }
        }

        /// <summary>
        /// Pinning a reel to int.MaxValue therefore counts as not pinned.
        /// </summary>
        protected bool IsHasForcedDrawId(int reel) {
            return !(_forcedDrawId[reel] == _forcedDefaultValue);
        }

        /// <summary>
        /// A new spin clears both the pin and the recorded ID, so a value set during the previous
        /// stop never leaks into the next one.
        /// </summary>
        public override void OnReelStarting(int reel) {
            base.OnReelStarting(reel);
            SetDrawIdValue(reel, _forcedDefaultValue, _forcedDrawId);
            SetDrawIdValue(reel, -1, DrawIdSnapshot);
        }

        public int GetDrawableId(int reelIndex) {
            return DrawIdSnapshot[reelIndex];
        }

        /// <summary>
        /// The pin and the visible value are written together. For example, SetDrawableId(2, -1)
        /// makes GetDrawableId(2) return -1 and keeps it there until reel 2 starts again, even if
        /// relocated entities pass through.
        /// </summary>
        public void SetDrawableId(int reelIndex, int id) {
            SetDrawIdValue(reelIndex, id, _forcedDrawId);
            SetDrawIdValue(reelIndex, id, DrawIdSnapshot);
        }
    }
}
