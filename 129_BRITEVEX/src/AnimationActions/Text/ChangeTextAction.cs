using System;
using Monosyne.Scene.V3;
using Monosyne.Ext.Utils;

namespace BRITEVEX.AnimationActions.Text
{
    /// <summary>
    /// Changes the text of a scene node.
    /// </summary>
    public class ChangeTextAction : ChangeTextActionBase<AbstractNode>
    {
        public ChangeTextAction(string newText, Func<AbstractNode> textObjectSource, bool changeTextOnEnd = false)
            : base(newText, textObjectSource, changeTextOnEnd)
        {
        }

        /// <summary>
        /// The form 125's callers use (isLocalized: false: the text is set as given). The text helper sets the text as given
        /// either way, so the flag is kept for the caller to read and changes nothing here.
        /// </summary>
        public ChangeTextAction(string newText, Func<AbstractNode> textObjectSource, bool isLocalized, bool changeTextOnEnd = false)
            : this(newText, textObjectSource, changeTextOnEnd)
        {
            IsLocalized = isLocalized;
        }

        public bool IsLocalized { get; } = true;

        protected override void DoChangeText(AbstractNode textObject, string text)
        {
            TextHelpers.ChangeText(textObject, text);
        }
    }
}
