/*
 * Declares a milestone progress view: progress text, numeric progress as current between from and
 * to, showing, hiding with or without animation, a lock and an icon stream.
 */
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Dashes.Bar.View.MilestoneProgress
{
    public interface IDashesBarMilestoneProgressView : IPresenterView
    {
        void SetProgressText(string progressText);
        void SetProgress(long current, long from, long to);
        void Show();
        void HideWithAnimation();
        void Hide();
        void ShowLock();
        void HideLock();
        void SetIcon(System.IO.Stream stream);
    }
}
