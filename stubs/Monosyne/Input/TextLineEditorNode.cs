// Stand-in for the Monosyne engine's one-line text editor (Monosyne.Input.TextLineEditorNode): a widget that edits a
// line of text (EditableText) and shows it in its text node (the first text node below it). A tap on it opens the
// on-screen keyboard with its layout (SoftInputType); what the player types there is added to the text until the
// keyboard closes. Its touches are also reported as events (EventOccured), as the engine's editor reports them.
using System.Linq;
using Monosyne.Events;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;

namespace Monosyne.Input
{
    public class TextLineEditorNode : WidgetNode
    {
        private ISoftInput _keyboard;

        public TextLineEditorNode(Game game) : base(game)
        {
            EditableText.TextChanged += ShowText;
        }

        public EditableText EditableText { get; } = new EditableText();

        /// <summary>The text node it shows its text in (the first text node below it).</summary>
        public BitmapTextNode View => Descendants().OfType<BitmapTextNode>().FirstOrDefault();

        public SoftInputType SoftInputType { get; set; } = SoftInputType.Text;

        /// <summary>Where the cursor stands in the text.</summary>
        public TextCursor TextCursor { get; } = new TextCursor();

        /// <summary>Opens the keyboard for this editor, as a tap on it does.</summary>
        public void ShowKeyboard() => OpenKeyboard();

        protected override void OnTouch(AbstractTouchEvent touchEvent)
        {
            RaiseEvent(touchEvent);
            if (touchEvent is TapEvent)
                OpenKeyboard();
        }

        protected override void OnDispose()
        {
            ReleaseKeyboard();
            base.OnDispose();
        }

        private void OpenKeyboard()
        {
            var keyboard = Game?.Platform?.SoftInput;
            if (keyboard == null)
                return;
            if (_keyboard == null)
            {
                _keyboard = keyboard;
                _keyboard.Typed += OnTyped;
                _keyboard.KeyboardHeightChanged += OnKeyboardHeightChanged;
            }
            keyboard.Show(SoftInputType);
        }

        private void OnTyped(string text) => EditableText.SetText(EditableText.Text + text);

        private void OnKeyboardHeightChanged(int height)
        {
            if (height == 0)
                ReleaseKeyboard();
        }

        private void ReleaseKeyboard()
        {
            if (_keyboard == null)
                return;
            _keyboard.Typed -= OnTyped;
            _keyboard.KeyboardHeightChanged -= OnKeyboardHeightChanged;
            _keyboard = null;
        }

        private void ShowText(string text)
        {
            var textNode = View;
            if (textNode != null)
                textNode.Text = text;
        }
    }
}
