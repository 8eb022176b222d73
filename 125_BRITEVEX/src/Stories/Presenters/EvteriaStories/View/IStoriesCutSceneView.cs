/*
 * Two-sided cut-scene view. Each line goes on the left or the right with its text, background,
 * character and name nodes. Paired left and right methods switch the speaking character, animate
 * or swap the background, and hide the speech bubble.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using BRITEVEX.Presenters.Presenter;

namespace BRITEVEX.Stories.Presenters.SlotoStories.View
{
    public interface IStoriesCutSceneView : IPresenterView
    {
        event Action SceneClicked;
        AbstractNode Content { get; }
        /// <summary>
        /// SetLineRight takes an extra flip flag that SetLineLeft lacks.
        /// </summary>
        void SetLineLeft(string text, AbstractNode background, AbstractNode character, AbstractNode characterName);
        // ReSharper disable once FlagArgument
        void SetLineRight(string text, AbstractNode background, AbstractNode character, AbstractNode characterName, bool flip);

        Task SwitchCharacterToLeft(CancellationToken token);
        Task SwitchCharacterToRight(CancellationToken token);

        /// <summary>
        /// Awaitable and cancellable, unlike the void ChangeBg pair below.
        /// </summary>
        Task AnimateBgToLeft(CancellationToken token);
        Task AnimateBgToRight(CancellationToken token);

        void ChangeBgToLeft();
        void ChangeBgToRight();

        Task HideLeftBubble(CancellationToken token);
        Task HideRightBubble(CancellationToken token);

        /// <summary>
        /// Hides the whole view under a token.
        /// </summary>
        Task Hide(CancellationToken token);
    }
}
