/*
 * Declares a text input that reports edits, taps with the touched widget and touch event, and
 * finished input, and accepts a maximum length.
 */
using System;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Clans.Arena.ClanCreating.Interfaces
{
    public interface IInputText
    {
        event Action<string> TextChanged;
        event Action<WidgetNode, AbstractTouchEvent> TextClicked;
        event Action DoneInput;

        void SetInputDone();
        void SetMaxLength(int maxLength);

        string Text { get; }
    }
}
