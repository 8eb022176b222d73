// Stand-in for the Monosyne engine's multi-line text editor (Monosyne.Input.TextBlockEditorNode): a text editor as the
// one-line editor, whose events can also be sent to it from code (SendEvent reports them through EventOccured).
using Monosyne.Events;

namespace Monosyne.Input
{
    public class TextBlockEditorNode : TextLineEditorNode
    {
        public TextBlockEditorNode(Game game) : base(game)
        {
        }

        public void SendEvent(Event e) => RaiseEvent(e);
    }
}
