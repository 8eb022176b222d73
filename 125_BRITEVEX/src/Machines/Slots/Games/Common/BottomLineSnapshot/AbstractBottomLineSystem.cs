using System;
using Monosyne;
using Monosyne.Entities;
using ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot {
    /// <summary>
    /// Abstract class for systems that calculate or draw bottom line
    /// </summary>
    public abstract class AbstractBottomLineSystem : AbstractSystem {
        /// <summary>
        /// One bit per reel index, set while the reel is spinning. Reel 2 spinning gives 0b100.
        /// Reel indices must be below 32.
        /// </summary>
        private int _reelStopMask;
        protected readonly ReelEngine _reelEngine;

        protected AbstractBottomLineSystem(ReelEngine reelEngine) : base(reelEngine.EntitiesEngine) {
            _reelStopMask = 0;
            _reelEngine = reelEngine;
        }

        /// <summary>
        /// Calls when any reel begins scrolling
        /// </summary>
        /// <param name="reel">Index of scrolling reel</param>
        public virtual void OnReelStarting(int reel) {
            SetMaskValue(ref _reelStopMask, reel);
        }

        /// <summary>
        /// Calls when any reel stops scrolling
        /// </summary>
        /// <param name="reel">Index of stopping reel</param>
        public virtual void OnReelStoped(int reel) {
            RemoveMaskValue(ref _reelStopMask, reel);
        }

        /// <summary>
        /// Calls when any reel changes a scrolling direction
        /// </summary>
        /// <param name="reel">Index of scrolling reel</param>
        public virtual void OnReelDirectionChange(int reel) { }

        /// <summary>
        /// Is calls when reels collection enable system
        /// </summary>
        public virtual void Activate() {
            _reelEngine.ReelStarting += OnReelStarting;
            _reelEngine.ReelStoped += OnReelStoped;
            _reelEngine.ReelDirectionChange += OnReelDirectionChange;
        }

        /// <summary>
        /// Is calls when reels collection disable system
        /// </summary>
        public virtual void Deactivate() {
            _reelEngine.ReelStarting -= OnReelStarting;
            _reelEngine.ReelStoped -= OnReelStoped;
            _reelEngine.ReelDirectionChange -= OnReelDirectionChange;
        }

        /// <summary>
        /// A cleared bit means stopped. Before the first start every reel counts as stopped.
        /// </summary>
        protected bool IsReelStoped(int reel) {
            return (_reelStopMask & (1 << reel)) == 0;
        }

        protected void SetMaskValue(ref int mask, int value) {
            mask |= (1 << value);
        }

        protected void RemoveMaskValue(ref int mask, int value) {
            mask &= ~(1 << value);
        }
    }
}
