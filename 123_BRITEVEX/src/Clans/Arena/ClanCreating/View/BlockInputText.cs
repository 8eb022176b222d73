/*
 * Wraps a TextBlockEditorNode as an IInputText. Each edit is filtered by a regular expression and
 * passed on through TextChanged, and touches are forwarded as TextClicked. DoneInput fires
 * whenever the soft keyboard is hidden, whether by the user or through SetInputDone.
 */
using System;
using System.Text.RegularExpressions;
using Monosyne.Events;
using Monosyne.Input;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using BRITEVEX.Clans.Arena.ClanCreating.Interfaces;
using BRITEVEX.Clans.Arena.ClanCreating.Settings;
using Monosyne.Ext.Utils;

namespace BRITEVEX.Clans.Arena.ClanCreating.View
{
	public class BlockInputText : IInputText
    {
        private readonly TextBlockEditorNode _textNode;

        /// <summary>
        /// The events start with an empty delegate, so they can be raised without null checks when
        /// nobody has subscribed.
        /// </summary>
        public event Action<string> TextChanged = delegate { };
        public event Action<WidgetNode, AbstractTouchEvent> TextClicked = delegate { };
        public event Action DoneInput = delegate { };

        public BlockInputText(TextBlockEditorNode textNode)
        {
            _textNode = textNode;
            _textNode.SoftInputType = SoftInputType.Default;
            // Only SoftInputEvent instances reach OnSoftInput; the filter drops every other node
            // event.
            _textNode.EventOccured += (w,e) => e.FilterEvent<SoftInputEvent>(OnSoftInput);
            _textNode.EditableText.TextChanged += OnTextChanged;
            _textNode.TouchEvent += (w,e) => TextClicked(w, e);
        }

        private void OnTextChanged(string text)
        {
            // Every match of the settings pattern is deleted, not kept, and the result is written
            // back to the editor. Subscribers then get the filtered Text rather than the raw
            // argument.
            _textNode.EditableText.Text =
                Regex.Replace(text, ClanCreatingSettings.AllowedSymbolsForCreating, string.Empty);

            TextChanged(Text);
        }

        public void SetInputDone()
        {
            _textNode.SendEvent(new SoftInputEvent(SoftInputState.Hide));
        }

        private void OnSoftInput(SoftInputEvent e)
        {
            if (e.State == SoftInputState.Hide)
            {
                DoneInput();
            }
        }

        public void SetMaxLength(int maxLength)
        {
            _textNode.EditableText.MaxLength = maxLength;
        }

        public string Text
        {
            get { return _textNode.EditableText.Text; }
        }
    }
}
