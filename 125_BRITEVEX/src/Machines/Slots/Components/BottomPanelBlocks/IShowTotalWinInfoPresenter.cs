/*
 * Bottom-panel info presenter contract for a total win. Callers can raise the win by a delta, set
 * it outright or set it as a recovery value, and the derived interface can also update it straight
 * from a SpinResponseEx.
 */
using System;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public interface IShowTotalWinInfoPresenter : IBottomPanelInfoPresenter
    {
        void AddTotalWin(double delta);

        void SetRecoveryTotalWin(double value, bool isFractional = true);

        void SetTotalWin(double value);

        /// <summary>
        /// Returns the concrete ShowTotalWinInfoPresenter rather than the interface, so the call
        /// can be chained.
        /// </summary>
        ShowTotalWinInfoPresenter SetFreeSpinsWinAmountCalculator(Func<SpinResponseEx, double> winAmountCalculator);
    }

    public interface IUpdateShowTotalWinInfoPresenter : IShowTotalWinInfoPresenter
    {
        void UpdateTotalWin(SpinResponseEx spinResponseEx);
    }
}
