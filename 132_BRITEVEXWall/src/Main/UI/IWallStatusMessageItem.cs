/*
 * Minimal wall item that shows one status message string, with the size and components the list
 * needs.
 */
using BRITEVEX.Presenters.Presenter;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Components;

namespace BRITEVEX.Wall.Main.UI
{
    public interface IWallStatusMessageItem : IPresenterView
    {
        Size ViewItemSize { get; }
        void SetStatusMessage(string statusMessage);
        IReadOnlyList<GameComponent> Views { get; }
    }
}
