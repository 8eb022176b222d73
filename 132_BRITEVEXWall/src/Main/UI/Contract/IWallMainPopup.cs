/*
 * View contract for the wall's main popup, combining the top panel, stickers and trade container
 * views. It hosts the message scroll and the text input, with its text, cursor, focus, soft
 * keyboard type and done event. It also has the new-messages button and counter and the send
 * button. The base panel, sticker panel and paste button each expose a WidgetNode that the
 * keyboard hook ignores, and flags report whether the sticker panel or the paste button is open.
 */
using BRITEVEX.Localization.API;
using BRITEVEX.Presenters.Presenter;
using System;
using Monosyne;
using Monosyne.Content;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Wall.Main.UI.Contract
{
    public interface IWallMainPopup : IPresenterView, IWallTopPanelView, IWallStickersView, IWallTradeContainerView
    {
        void AddScrollToWallArea(TableNode scroll);
        Size WallAreaBoundingRectSize { get; }
        Monosyne.Input.ISoftInput SoftInput { get; }
        bool NewMessageBtnHidden { get; set; }
        event Action NewMessageBtnClicked;
        float PositionY { get; set; }
        string InputText { get; set; }
        void InputTextFocus();
        event Action SendMessageBtnClicked;
        event Action<string> EditableTextChanged;
        event Action KeyboardHookIgnoredUpdated;
        void UpdateNewMessagesCounter(int newMessagesCount);
        Monosyne.Game GetGame { get; }
        int CursorPosition { get; set; }
        event Action ForceCloseKeyboard;
        bool IsAlive { get; }
        WidgetNode KeyboardHookBaseIgnore { get; }
        WidgetNode KeyboardHookStickerIgnore { get; }
        WidgetNode KeyboardHookPasteButtonIgnore { get; }
        bool IsStickersOpened { get; }
        bool IsPasteButtonOpened { get; }
        IHierarchicContentManager HierarchicContentManager { get; }
        event Action DoneInput;
        float BottomPanelContainerPositionY { get; }
        void UpdateSoftInputType(SoftInputType type);
    }
}
