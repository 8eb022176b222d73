/*
 * Animates the minigame's item views: callers add the items, start a run aimed at a winning item
 * id, then stop it and get an int back.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.WhammyMinigame.Game.MainScreen.View;

namespace BRITEVEX.WhammyMinigame.Game.MainScreen.View.Utils
{
    /// <summary>
    /// Provides game field animation.
    /// </summary>
    public interface IWhammyMinigameAnimator: IDisposable
    {
        void AddItems(List<WhammyMinigameMainScreenItemView> items);

        void StartGame(int winItemId);

        int StopGame();
    }
}
