/*
 * Chapter title view. SetTexts fills the chapter index and title, ShowQuestion and Close are
 * cancellable awaits, and SceneTouched reports taps.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Stories.Presenters.Common.Views
{
    public interface IStoriesChapterTitleView : IPresenterView
    {
        event Action SceneTouched;

        void SetTexts(int chapterIndex, string titleText);
        Task ShowQuestion(CancellationToken cancellationToken);
        Task Close(CancellationToken cancellationToken);
    }
}
