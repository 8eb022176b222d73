/*
 * Holds the regular and free-spin reel sets, reading both from the start-game response during
 * initialization. It swaps the icon enumerator between them as general free spins start and stop.
 * Subclasses change where each set comes from through the two virtual getters.
 */
using System.Collections.Generic;
using ReelsEngine.BaseGame.StateMachine.States;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Components
{
    /// <summary>
    /// When general free spins start, this component switches to the free spin reels
    /// and restores the regular spin reels when they stop.
    /// </summary>
    public class FreeSpinsTruncatedIconEnumeratorComponent : IconEnumeratorComponent
    {
        #region Fields

        /// <summary>
        /// Both sets are filled once in OnInitialize and reused on every swap, so they must be
        /// ready before OnStart attaches the swap handlers.
        /// </summary>
        protected List<List<int>> _regularSpinReels;
        protected List<List<int>> _freeSpinReels;
        #endregion Fields

        #region Initialize
        protected override void OnInitialize()
        {
            base.OnInitialize();
            _regularSpinReels = GetRegularSpinReels();
            _freeSpinReels = GetFreeSpinReels();
        }

        protected virtual List<List<int>> GetRegularSpinReels()
        {
            return StartGameResponse.SpinedReels;
        }

        protected virtual List<List<int>> GetFreeSpinReels()
        {
            return StartGameResponse.FreeSpinsReels;
        }

        #endregion Initialize

        #region Start/Stop

        /// <summary>
        /// The swap handlers are attached only between start and stop, so no swap happens while the
        /// component is stopped.
        /// </summary>
        protected override void OnStart()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins += SetFreeSpinReels;
            GameEnvironment.SlotState.StopGeneralFreeSpins += SetRegularSpinReels;
        }

        protected override void OnStop()
        {
            GameEnvironment.SlotState.StartGeneralFreeSpins -= SetFreeSpinReels;
            GameEnvironment.SlotState.StopGeneralFreeSpins -= SetRegularSpinReels;
        }

        #endregion Start/Stop

        #region ReelsSetting

        /// <summary>
        /// The spin response argument is ignored. Only the stored reel set is applied.
        /// </summary>
        protected void SetFreeSpinReels(SpinResponseEx spinResponseEx)
        {
            GameEnvironment.IconEnumerator.SetSpinedReels(_freeSpinReels);
        }

        protected void SetRegularSpinReels(SpinResponseEx spinResponseEx)
        {
            GameEnvironment.IconEnumerator.SetSpinedReels(_regularSpinReels);
        }

        #endregion ReelsSetting
    }
}
