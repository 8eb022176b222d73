// Stand-in for the framework's text markup creator (SF.Common.UI.Utilities.AbstractMarkupCreator): turns a text's
// markup into what a text block draws; the stand-in draws nothing, so it gives the text back as it is.
namespace SF.Common.UI.Utilities
{
    public abstract class AbstractMarkupCreator
    {
        public virtual string CreateMarkup(string text) => text;
    }
}
