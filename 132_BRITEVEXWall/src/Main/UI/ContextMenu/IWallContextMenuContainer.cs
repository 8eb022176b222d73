/*
 * Hosts a context menu node over a message, exposes the message text, and reports when the menu
 * leaves the scene.
 */
using Monosyne.Scene.V3;
using System;

namespace BRITEVEX.Wall.Main.UI.ContextMenu
{
    public interface IWallContextMenuContainer
    {
        event Action ContextMenuRemovedFromScene;
        void AddContextMenu(AbstractNode menuView);
        void RemoveContextMenu();
        string MessageText { get; }
    }
}
