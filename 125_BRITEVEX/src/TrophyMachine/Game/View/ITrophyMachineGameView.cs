/*
 * Trophy machine game view contract plus its animation states. The view raises spin, long tap,
 * info and close events and holds the reel views. The presenter drives spin button state, spins
 * balance, progress bar, background and multiplier animations, and awaits the Task-returning ones
 * under a token.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.FeatureMachineCommon.Common.Model.Models;
using BRITEVEX.TrophyMachine.Game.Model;
using BRITEVEX.TrophyMachine.Reel.View;
using Monosyne.Scene.V3;
using SF.Common.Navigation;
using SF.Common.UI;
using System.Threading.Tasks;
using System.Threading;

namespace BRITEVEX.TrophyMachine.Game.View
{
    public enum TrophyMachineAnimation
    {
        None,
        Idle,
        Spin,
        SmallWin,
        MediumWin,
        BigWin,
        HugeWin
    }

    internal interface ITrophyMachineGameView : IContentViewWithResult<bool, AbstractNode>, ICancellable
    {
        event Action SpinButtonClicked;
        event Action SpinButtonLongTap;

        event Action InfoButtonClicked;

        event Action CloseButtonClicked;

        /// <summary>
        /// A settable lock flag, separate from SetSpinButtonState.
        /// </summary>
        bool SpinButtonLocked { get; set; }

        IReadOnlyList<ITrophyMachineReelView> ReelViews { get; }

        int WinLinesCount { get; set; }

        /// <summary>
        /// Sets the maximum first; UpdateProgressBarMax below changes it later together with the
        /// multiplier counter.
        /// </summary>
        void InitializeProgressBar(int progressBarMaxValue);

        void UpdateProgressBarMax(int progressBarMaxValue, int multiplierCountValue);

        void SetSpinsBalance(string value);

        /// <summary>
        /// Takes the win line's icon text models and a flag for a multiplier spin, and is awaited
        /// under a token.
        /// </summary>
        Task AnimateWinLine(List<WinLineIconTextModel> model, bool multiplierSpin, CancellationToken token);

        /// <summary>
        /// The multiplier start, reset and stop animations are each awaitable and cancellable.
        /// </summary>
        Task AnimateMultiplierStart(int multiplierCounterValue, CancellationToken token);

        Task AnimateMultiplierToDefault(CancellationToken token);

        Task AnimateMultiplierStop(int multiplicationValue, CancellationToken token);

        void ResetWinLineState();

        /// <summary>
        /// Takes concrete TrophyMachineReelView instances, while ReelViews exposes reels through
        /// the interface.
        /// </summary>
        void InitializeReels(TrophyMachineReelView[] reelViews);

        void SetSpinButtonState(TrophyMachineSpinButtonState spinButtonState);

        /// <summary>
        /// Takes the multi-spin limit, multiplier counter and random multiplier together.
        /// </summary>
        void SetBackground(int multiSpinLimit, int multiplierCounter, int randomMultiplier);

        Task SetMultiplierProgress(int value);

        /// <summary>
        /// Pause and resume form a pair; ResumeReelAnimations is a separate call.
        /// </summary>
        void PauseAnimations();
        void ResumeAnimations();
        void ResumeReelAnimations();
    }
}
