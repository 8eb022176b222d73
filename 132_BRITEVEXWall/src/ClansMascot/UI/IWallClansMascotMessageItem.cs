/*
 * View contract for a clans mascot wall item: a message text, a mascot item name, a holder node
 * for the mascot item, and the size and components used by the list.
 */
using System.Collections.Generic;
using BRITEVEX.Presenters.Presenter;
using Monosyne;
using Monosyne.Scene.V3;

namespace BRITEVEX.Wall.ClansMascot.UI
{
    public interface IWallClansMascotMessageItem : IPresenterView
    {
        void SetText(string text);
        ControlNode GetMascotItemHolder { get; }
        void SetMascotItemNameText(string text);
        Size ViewItemSize { get; }
        IReadOnlyList<Monosyne.Components.GameComponent> Views { get; }
    }
}
