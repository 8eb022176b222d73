// Stand-in for the framework's view context helper (SF.Common.View, CreateAndShowPopup on a view context): makes the
// popup, shows it on the context until it closes or the token (when one is given) ends, and disposes it once it is off
// screen.
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;
using SF.Common.UI;

namespace SF.Common.View
{
    public static class ViewContextPopupExtensions
    {
        public static async Task<OperationResult<T>> CreateAndShowPopup<T, TScene>(this IViewContext viewContext,
            Func<IContentViewWithResult<T, TScene>> createPopup, CancellationToken cancellationToken = default,
            IShowingBehavior<AbstractNode> showingBehavior = null)
            where TScene : AbstractNode
        {
            var popup = createPopup();
            try
            {
                return await viewContext.Show(popup, cancellationToken, showingBehavior);
            }
            finally
            {
                (popup as IDisposable)?.Dispose();
            }
        }
    }
}
