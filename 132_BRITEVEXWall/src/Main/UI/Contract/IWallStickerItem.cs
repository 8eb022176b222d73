/*
 * Base contract for sticker message items: the sticker image URL, the message time text, the
 * dispatch time texts, and the size and components used by the list.
 */
using BRITEVEX.Presenters.Presenter;
using System.Collections.Generic;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Components;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallStickerItem : IPresenterView, IWallDispatchTimeItem
    {
        void SetMessageTime(string messageTime);
        Size ViewItemSize { get; }
        IReadOnlyList<GameComponent> Views { get; }
        void SetStickerUrl(string url);
    }
}
