// The clan name's one-line text field (BRITEVEX.Clans.Arena.ClanCreating.Model.LineInputText, made by 123's
// ClanCreatingPopup), as its BlockInputText beside it does for the description: removes the characters a clan name may
// not hold whenever the text changes, tells its taps, and the end of typing when the soft keyboard hides.
using System;
using System.Text.RegularExpressions;
using BRITEVEX.Clans.Arena.ClanCreating.Interfaces;
using BRITEVEX.Clans.Arena.ClanCreating.Settings;
using Monosyne.Events;
using Monosyne.Ext.Utils;
using Monosyne.Input;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Clans.Arena.ClanCreating.Model
{
    public class LineInputText : IInputText
    {
        private readonly TextLineEditorNode _textNode;

        public event Action<string> TextChanged = delegate { };
        public event Action<WidgetNode, AbstractTouchEvent> TextClicked = delegate { };
        public event Action DoneInput = delegate { };

        public LineInputText(TextLineEditorNode textNode)
        {
            _textNode = textNode;
            _textNode.EventOccured += (w, e) => e.FilterEvent<SoftInputEvent>(OnSoftInput);
            _textNode.EditableText.TextChanged += OnTextChanged;
            _textNode.TouchEvent += (w, e) => TextClicked(w, e);
        }

        private void OnTextChanged(string text)
        {
            _textNode.EditableText.Text = Regex.Replace(text, ClanCreatingSettings.AllowedSymbolsForCreating, string.Empty);
            TextChanged(Text);
        }

        public void SetInputDone()
        {
            _textNode.RaiseEvent(new SoftInputEvent(SoftInputState.Hide));
        }

        private void OnSoftInput(SoftInputEvent e)
        {
            if (e.State == SoftInputState.Hide)
                DoneInput();
        }

        public void SetMaxLength(int maxLength)
        {
            _textNode.EditableText.MaxLength = maxLength;
        }

        public string Text => _textNode.EditableText.Text;
    }
}
