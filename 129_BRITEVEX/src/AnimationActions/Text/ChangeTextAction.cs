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

        protected override void DoChangeText(AbstractNode textObject, string text)
        {
            TextHelpers.ChangeText(textObject, text);
        }
    }
}
