// Stand-in for the Monosyne engine's editable text (Monosyne.Input.EditableText): the text of an editor; setting a
// different text raises TextChanged with it (setting the same text raises nothing).
using System;

namespace Monosyne.Input
{
    public class EditableText
    {
        private string _text = string.Empty;

        /// <summary>The text; setting it is SetText.</summary>
        public string Text
        {
            get => _text;
            set => SetText(value);
        }

        public event Action<string> TextChanged;

        /// <summary>The longest text it takes (0: no limit); a longer text is cut to it.</summary>
        public int MaxLength { get; set; }

        public void SetText(string text)
        {
            text = text ?? string.Empty;
            if (MaxLength > 0 && text.Length > MaxLength)
                text = text.Substring(0, MaxLength);
            if (text == _text)
                return;
            _text = text;
            TextChanged?.Invoke(text);
        }
    }
}
