// Stand-in for the framework's text animator contract (SF.Common.UI.TextAnimator.ITextAnimator): counts a text node's number
// up to a value over a duration, written through a format template.
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace SF.Common.UI.TextAnimator
{
    public interface ITextAnimator
    {
        Task Animate(BitmapTextNode textNode, long to, int durationMs, string template);
    }
}
