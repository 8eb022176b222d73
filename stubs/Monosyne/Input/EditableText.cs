// Stand-in for the Monosyne engine's editable text (Monosyne.Input.EditableText): the text of an editor; setting a
// different text raises TextChanged with it (setting the same text raises nothing).
using System;

namespace Monosyne.Input
{
    public class EditableText
    {
        public string Text { get; private set; } = string.Empty;

        public event Action<string> TextChanged;

        public void SetText(string text)
        {
            text = text ?? string.Empty;
            if (text == Text)
                return;
            Text = text;
            TextChanged?.Invoke(text);
        }
    }
}
