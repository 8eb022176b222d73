// Stand-in for the framework's text markups (SF.Common.Utils.MarkUpCollection): the markup creators texts are drawn
// with by default (the stand-in ones give the text back as it is).
using SF.Common.UI.Utilities;

namespace SF.Common.Utils
{
    public static class MarkUpCollection
    {
        public static readonly AbstractMarkupCreator[] DefaultMarkup = { new DefaultMarkupCreator(), new DefaultMarkupCreator() };

        private sealed class DefaultMarkupCreator : AbstractMarkupCreator
        {
        }
    }
}
