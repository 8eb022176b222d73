/*
 * Declares a speech bubble view with awaitable, cancellable show and hide, a count of dialog
 * lines, SetDialogText taking a line number, and events for the bubble start and dialog clicks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.CasinoGuard.Utils.BubbleSpeechPresenter
{
    public interface ICasinoGuardBubbleSpeechView: IPresenterView
    {
        event Action StartBubbleSpeechEvent;
        event Action DialogClickedEvent;
        
        int DialogLinesLength { get; }

        Task ShowBubbleSpeech(CancellationToken token);
        
        Task HideBubbleSpeech(CancellationToken token);

        void SetDialogText(int currentDialogLine);

        void FinishBubbleSpeech();
    }
}
