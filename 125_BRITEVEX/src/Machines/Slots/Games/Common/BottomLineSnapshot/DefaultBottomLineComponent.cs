/*
 * Wires the bottom-line feature into a slot component. The calculate system records IDs under the
 * reels, and the render system reads them through IDrawableSnapshot to draw the fake-line icon.
 * Both systems are built and registered once at initialization, then activated and deactivated
 * with the component's start and stop. On every reel direction change, the component can blank a
 * reel's bottom icon when the spin response's view reel contains a symbol listed as conflicting
 * with it.
 */
using System.Collections.Generic;
using System.Linq;
using ReelsEngine;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.ReelsEngine;

namespace BRITEVEX.Machines.Slots.Games.Common.BottomLineSnapshot
{
    /// <summary>
    /// One hiding rule: the bottom icon SymbolId is hidden on a reel whose view column holds any of
    /// ConflictSymbolsIds.
    /// </summary>
    public class HideSymbolInfo
    {
        public readonly int SymbolId;
        public readonly int[] ConflictSymbolsIds;

        public HideSymbolInfo(int symbolId, int[] conflictSymbolsIds)
        {
            SymbolId = symbolId;
            ConflictSymbolsIds = conflictSymbolsIds;
        }
    }
    public class DefaultBottomLineComponent : SlotComponentBase
    {
        protected BottomLineCalculateSystem _calculateSystem;
        protected BottomLineRenderSystem _renderSystem;
        /// <summary>
        /// Read only in CreateSystems, so it must be set before initialization. The render system
        /// rejects values outside 0.3 to 0.8.
        /// </summary>
        protected double _offsetRatio = 0.60;
        protected HideSymbolInfo[] _hideSymbolsInfo;

        public double OffsetRatio { set { _offsetRatio = value; } }
        public HideSymbolInfo[] HideSymbolsInfo { set { _hideSymbolsInfo = value; } }

        #region Initialization

        protected override void OnInitialize() {
            CreateSystems();
            RegisterSystems();
        }

        protected virtual void CreateSystems() {
            var reelEngine = GameEnvironment.ReelEngine;
            _calculateSystem = BottomLineCalculateSystemBuilder.Build(reelEngine);
            _renderSystem = BottomLineRenderSystemBuilder.Build(reelEngine, _calculateSystem, _offsetRatio);
        }

        protected virtual void RegisterSystems() {
            _calculateSystem.Register();
            _renderSystem.Register();
        }

        #endregion
        
        #region Start/Stop

        protected override void OnStart() {
            // Subscribed before the systems are activated. With a plain C# event, handlers run in
            // the order added, so the hide check runs before the render system marks the reel for
            // display on the same reversal.
            GameEnvironment.ReelEngine.ReelDirectionChange += OnReelDirectionChange;
            _calculateSystem.Activate();
            _renderSystem.Activate();
        }

        protected override void OnStop() {
            GameEnvironment.ReelEngine.ReelDirectionChange -= OnReelDirectionChange;
            _calculateSystem.Deactivate();
            _renderSystem.Deactivate();
        }

        #endregion

        /// <summary>
        /// The pinned ID holds until that reel next starts spinning.
        /// </summary>
        protected void SetBottomLineDrawId(int reel, int id) {
            _calculateSystem.SetDrawableId(reel, id);
        }

        protected virtual void OnReelDirectionChange(int reel) {
            // A null rule set disables hiding. The current game state is taken to be a spin
            // response state, and its view column for the reversing reel is checked.
            if (_hideSymbolsInfo != null)
                HideBottomSymbolIfConflictsWithViewReel(_calculateSystem, _hideSymbolsInfo, 
                    ((ResponseState<SpinResponseEx>) GameEnvironment.GameStateMachine.MakeRequest).CurrentResponse.ViewReels[reel], reel);
        }

        protected void HideBottomSymbolIfConflictsWithViewReel(IDrawableSnapshot bottomLine, HideSymbolInfo[] hideSymbolsInfo, IReadOnlyList<int> viewReel, int reel)
        {
            foreach (var viewSymbolInReel in viewReel)
            {
                foreach (var hideSymbolInfo in hideSymbolsInfo)
                {
                    if (!hideSymbolInfo.ConflictSymbolsIds.Contains(viewSymbolInReel) ||
                        bottomLine.GetDrawableId(reel) != hideSymbolInfo.SymbolId) continue;
                    // Pins -1 through SetDrawableId, so the icon stays blank for the rest of this
                    // stop. The method returns at the first conflict found. For example, with rule
                    // (7, [3, 5]), view column [1, 5, 2] and bottom ID 7, the symbol 5 matches and
                    // the icon is cleared.
                    bottomLine.SetDrawableId(reel, -1);
                    return;
                }
            }
        }
    }
}
