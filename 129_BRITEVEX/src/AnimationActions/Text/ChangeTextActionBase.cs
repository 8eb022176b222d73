/*
 * Sets a fixed text once on a component obtained lazily through a delegate, and leaves the actual
 * text write to subclasses. The write is attempted on the first Update, which then reports
 * finished, or in End if Update never ran and the on-end flag is set. A missing component is
 * logged at info level and skipped, and the attempt still counts.
 */
using System;
using Monosyne;
using Monosyne.Actions.Interval;
using Monosyne.Components;
using XLog;
using AbstractLogCategory = SF.Common.Logging.LogCategory;

namespace BRITEVEX.AnimationActions.Text
{
    public abstract class ChangeTextActionBase<T> : AbstractIntervalAction
        where T : GameComponent
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ChangeTextActionBase");

        private Func<T> _textObjectSource;

        private readonly string _text;
        private readonly bool _changeTextOnEnd;
        private bool _isTextChanged;

        protected abstract void DoChangeText(T textObject, string text);

        protected ChangeTextActionBase(string newText, Func<T> textObjectSource, bool changeTextOnEnd = false)
        {
            if (textObjectSource == null)
            {
                throw new InvalidOperationException("ChangeTextAction - TextObjectSourceFunc is null.");
            }

            // Both checks reject only null, so an empty string is accepted as the new text.
            if (newText == null)
            {
                throw new InvalidOperationException("ChangeTextAction - NewText is Null.");
            }

            _textObjectSource = textObjectSource;
            _changeTextOnEnd = changeTextOnEnd;
            _text = newText;
        }

        public override void End()
        {
            if (!_isTextChanged && _changeTextOnEnd)
            {
                ChangeText();
            }
            base.End();
        }

        protected override bool Update(float elapsedtime, float lastupdatetime)
        {
            ChangeText();
            return _isTextChanged;
        }

        private void ChangeText()
        {
            var textObject = _textObjectSource();

            if (CheckIfTextObjectNull(textObject))
            {
                DoChangeText(textObject, _text);
            }

            // Clearing the source makes the action single-shot: there is no Begin override to
            // reset the flag, so one instance applies its text at most once.
            _textObjectSource = null;
            _isTextChanged = true;
        }

        private bool CheckIfTextObjectNull(T gameComponent)
        {
            if (gameComponent == null)
            {
                Log.Info(AbstractLogCategory.Machine, $"Skip action. GameComponent is null. ChangeTextOnEnd = {_changeTextOnEnd}");
                return false;
            }
            return true;
        }
    }
}
