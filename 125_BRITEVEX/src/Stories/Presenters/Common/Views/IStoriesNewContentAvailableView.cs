/*
 * New-content view offering keep playing or unlock now. It has a separate unlock confirmation
 * dialog that the presenter shows and hides; confirm and cancel clicks arrive through their own
 * events.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Stories.Presenters.Common.Views
{
    public interface IStoriesNewContentAvailableView : IPresenterView
    {
        event Action KeepPlayingClicked;
        event Action UnlockNowClicked;
        event Action UnlockNowConfirmedClicked;
        event Action ConfirmationDialogCancelClicked;
        Task ShowQuestion(CancellationToken cancellationToken);
        Task HideQuestion(CancellationToken cancellationToken);
        /// <summary>
        /// Takes the average bet already formatted as text, as does the unlock-now setter below.
        /// </summary>
        void SetKeepPlayingAverageBet(string averageBet);
        void SetUnlockNowAverageBet(string averageBet);
        void ShowUnlockNowConfirmationDialog();
        void HideUnlockNowConfirmationDialog();
    }
}
