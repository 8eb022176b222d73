/*
 * Question view. The presenter sets the text and background, adds answer buttons one at a time
 * through AddElement, and awaits ShowQuestion. Width exposes the view's size, and a flames badge
 * and amount are shown alongside.
 */
using System.Threading.Tasks;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.Stories.Views.Common;
using Monosyne.Scene.V3;
using System.Threading;

namespace BRITEVEX.Stories.Presenters.Common.Views
{
    public interface IStoriesQuestionView : IPresenterView
    {
        void SetQuestionText(string text);
        void ChangeBackground(AbstractNode backgroundNode);
        void AddElement(StoryAnswerButton answer);
        Task ShowQuestion(CancellationToken token);
        Task StartClosing(CancellationToken token);
        int Width { get; }
        void ShowFlamesBadge(bool gray);
        /// <summary>
        /// The token defaults, so callers may omit it; withAnimation picks an animated or plain
        /// update.
        /// </summary>
        Task SetFlamesAmount(int flamesAmount, bool withAnimation, CancellationToken cancellationToken = default);
    }
}
