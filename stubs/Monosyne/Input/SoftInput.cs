// Stand-in for the Monosyne engine's Android on-screen keyboard (Monosyne.Input.SoftInput): opening it raises its
// height (KeyboardHeight pixels, the device's keyboard) after ShowingKeyboard, closing it raises HidingKeyboard and 0.
using System;

namespace Monosyne.Input
{
    /// <summary>
    /// Opening raises ShowingKeyboard, InputOpened, then KeyboardHeight, and closing raises
    /// HidingKeyboard, InputClosed, then 0. A Show while open only changes the layout, and an
    /// editor node given to Show opens the keyboard through its own ShowKeyboard.
    /// </summary>
    public class SoftInput : ISoftInput
    {
        /// <summary>The height, in pixels, the keyboard takes when open.</summary>
        public int KeyboardHeight { get; set; } = 600;

        public bool IsOpened { get; private set; }

        public SoftInputType InputType { get; private set; }

        public event Action<int> KeyboardHeightChanged;

        public event Action<string> Typed;

        public event Action ShowingKeyboard;

        public event Action HidingKeyboard;

        public event Action<Monosyne.Events.IEventListener> InputOpened;

        public event Action InputClosed;

        public void Show(SoftInputType inputType)
        {
            InputType = inputType;
            if (IsOpened)
                return;
            IsOpened = true;
            ShowingKeyboard?.Invoke();
            InputOpened?.Invoke(null);
            KeyboardHeightChanged?.Invoke(KeyboardHeight);
        }

        public void Show(Monosyne.Scene.V3.AbstractNode editor, SoftInputData data)
        {
            if (editor is TextLineEditorNode textEditor)
            {
                textEditor.SoftInputType = data?.InputType ?? textEditor.SoftInputType;
                textEditor.ShowKeyboard();
                return;
            }
            Show(data?.InputType ?? SoftInputType.Text);
        }

        public void Hide()
        {
            if (!IsOpened)
                return;
            IsOpened = false;
            HidingKeyboard?.Invoke();
            InputClosed?.Invoke();
            KeyboardHeightChanged?.Invoke(0);
        }

        public void Type(string text)
        {
            if (IsOpened && !string.IsNullOrEmpty(text))
                Typed?.Invoke(text);
        }
    }
}
