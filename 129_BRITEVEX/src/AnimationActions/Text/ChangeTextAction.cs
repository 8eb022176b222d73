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
        /// <summary>
        /// isLocalized (125's callers: false, the text is set as given) and turbo (480: false) are the forms the machines
        /// call. The text helper sets the text as given, at the one speed this action has, either way: the flags are
        /// stored only (nothing reads them).
        /// </summary>
        public ChangeTextAction(string newText, Func<AbstractNode> textObjectSource, bool changeTextOnEnd = false, bool isLocalized = true, bool turbo = false)
            : base(newText, textObjectSource, changeTextOnEnd)
        {
            IsLocalized = isLocalized;
            Turbo = turbo;
        }

        public bool IsLocalized { get; }

        public bool Turbo { get; }

        protected override void DoChangeText(AbstractNode textObject, string text)
        {
            TextHelpers.ChangeText(textObject, text);
        }
    }
}
