// Stand-in for the framework's text animator (SF.Common.UI.TextAnimator.TextAnimator): the count-up ends on the target value,
// written through the template ("{0}" takes the number), once the duration has passed.
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace SF.Common.UI.TextAnimator
{
    public class TextAnimator : ITextAnimator
    {
        public async Task Animate(BitmapTextNode textNode, long to, int durationMs, string template)
        {
            await Task.Delay(durationMs).ConfigureAwait(true);
            textNode.Text = string.IsNullOrEmpty(template) ? to.ToString() : string.Format(template, to);
        }
    }
}
