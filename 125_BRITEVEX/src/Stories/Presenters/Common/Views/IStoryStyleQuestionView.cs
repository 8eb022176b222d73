/*
 * Style question view. Nodes are added into a choice container whose width is exposed for sizing
 * them, and submit waits for EnableSubmit. Submit and cancel clicks arrive as events.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Stories.Presenters.Common.Views
{
    public interface IStoryStyleQuestionView : IPresenterView
    {
        event Action SubmitClicked;
        event Action CancelClicked;
        float ChoiceContainerWidth { get; }
        void AddElement(AbstractNode node);
        void EnableSubmit();
        Task Hide(CancellationToken cancellationToken);
        Task Show(CancellationToken cancellationToken);
        void SetQuestion(string question);
        /// <summary>
        /// Awaitable and cancellable, like Show and Hide.
        /// </summary>
        Task ShowGreatChoiceAnimation(CancellationToken cancellationToken);
    }
}
