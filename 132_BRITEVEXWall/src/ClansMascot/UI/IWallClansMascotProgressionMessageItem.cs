/*
 * View contract for a clans mascot progression wall item, with title, subtitle and progression
 * amount texts plus the size and components used to place it in the list.
 */
using System.Collections.Generic;
using BRITEVEX.Presenters.Presenter;
using Monosyne;

namespace BRITEVEX.Wall.ClansMascot.UI
{
    public interface IWallClansMascotProgressionMessageItem : IPresenterView
    {
        void SetTitleText(string text);
        void SetSubTitleText(string text);
        void SetProgressionAmountText(string text);
        Size ViewItemSize { get; }
        IReadOnlyList<Monosyne.Components.GameComponent> Views { get; }
    }
}
