/*
 * Emoji panel view: exposes its container node and the EmojiViewList and EmojiIgnoreObject widget
 * nodes, raises OpenPanelClicked, and can be shown, hidden or disposed.
 */
using BRITEVEX.Presenters.Presenter;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using System;

namespace BRITEVEX.SocialLift.Emoji.Contract
{
    public interface ISocialLiftEmojiPanelView : IPresenterView, IDisposable
    {
        ControlNode Container { get; }
        WidgetNode EmojiViewList { get; }
        WidgetNode EmojiIgnoreObject { get; }

        event Action OpenPanelClicked;

        void HidePanel();

        void ShowPanel();
    }
}
