// A text field of the clan creation popup with a length limit (BRITEVEX.Clans.API.Model.InputTextWithLimitCounter, made
// through its Autofac Factory by 123's ClanCreatingPopup): the field takes at most the limit's characters, and each change
// of the text tells the characters left; taps and the end of typing are handed on.
using System;
using BRITEVEX.Clans.Arena.ClanCreating.Interfaces;
using Monosyne.Events;
using Monosyne.Scene.V3.Widgets;

namespace BRITEVEX.Clans.API.Model
{
    public class InputTextWithLimitCounter : IDisposable
    {
        public delegate InputTextWithLimitCounter Factory(IInputText inputText, int limit);

        private readonly IInputText _inputText;
        private readonly int _limit;

        public InputTextWithLimitCounter(IInputText inputText, int limit)
        {
            _inputText = inputText;
            _limit = limit;
            _inputText.SetMaxLength(limit);
            _inputText.TextChanged += OnTextChanged;
            _inputText.TextClicked += OnTextClicked;
            _inputText.DoneInput += OnDoneInput;
        }

        public event Action DoneInput = delegate { };
        public event Action InputTextChanged = delegate { };
        public event Action InputTextClicked = delegate { };

        /// <summary>The characters left under the limit, after each change of the text.</summary>
        public event Action<int> LimitCounterUpdated = delegate { };

        public string Text => _inputText.Text;

        public void SetInputDone() => _inputText.SetInputDone();

        private void OnTextChanged(string text)
        {
            LimitCounterUpdated(Math.Max(0, _limit - (text ?? string.Empty).Length));
            InputTextChanged();
        }

        private void OnTextClicked(WidgetNode widget, AbstractTouchEvent touch) => InputTextClicked();

        private void OnDoneInput() => DoneInput();

        public void Dispose()
        {
            _inputText.TextChanged -= OnTextChanged;
            _inputText.TextClicked -= OnTextClicked;
            _inputText.DoneInput -= OnDoneInput;
        }
    }
}
