/*
 * Disposable animator: starts with tiles and the winning tile id, stops, and raises
 * PlayAnimationFinished.
 */
using System;

namespace BRITEVEX.StampCards.View.Reward
{
    public interface IStampMiniGamePlayAnimator : IDisposable
    {
        event Action PlayAnimationFinished;

        void StartGame(IStampMiniGameTileComponent[] tiles, int winTileId);

        void StopGame();
    }
}
