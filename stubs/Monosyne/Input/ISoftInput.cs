// Stand-in for the Monosyne engine's on-screen keyboard (Monosyne.Input.ISoftInput, the platform's SoftInput): an
// editor opens it with the layout it wants; while it is open, what the player types on it (Type) is raised as Typed.
// KeyboardHeightChanged gives its height in pixels when it opens and 0 when it closes.
using System;

namespace Monosyne.Input
{
    public interface ISoftInput
    {
        bool IsOpened { get; }

        /// <summary>The layout of the open keyboard.</summary>
        SoftInputType InputType { get; }

        event Action<int> KeyboardHeightChanged;

        /// <summary>Text the player types on the open keyboard.</summary>
        event Action<string> Typed;

        /// <summary>Raised when the keyboard opens.</summary>
        event Action ShowingKeyboard;

        /// <summary>Raised when the keyboard closes.</summary>
        event Action HidingKeyboard;

        /// <summary>Raised when the keyboard has opened, with the editor it types into (none here).</summary>
        event Action<Monosyne.Events.IEventListener> InputOpened;

        /// <summary>Raised when the keyboard has closed.</summary>
        event Action InputClosed;

        void Show(SoftInputType inputType);

        /// <summary>Opens the keyboard for the editor, with the layout the data names.</summary>
        void Show(Monosyne.Scene.V3.AbstractNode editor, SoftInputData data);

        void Hide();

        /// <summary>The player types the text on the keyboard; nothing happens while it is closed.</summary>
        void Type(string text);
    }
}
