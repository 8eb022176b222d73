/*
 * Declares the minigame's content view, which yields a Unit result on an AbstractNode, exposes a
 * frame pulser and an intro view, and accepts a skin; a separate provider returns the current
 * view.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.UI;
using BRITEVEX.PuzzleCardGame.Game.Common.View;

namespace BRITEVEX.PuzzleCardGame.Game.Minigame.View
{
    public interface IPuzzleMinigameView : IContentViewWithResult<Unit, AbstractNode>
    {
        IFramePulse FramePulser { get; }
        IPuzzleGameIntroView Intro { get; }

        void InitializeSkin(IPuzzleGameSkin skin);
    }

    public interface IPuzzleMinigameViewProvider
    {
        IPuzzleMinigameView GetCurrentView();
    }
}
