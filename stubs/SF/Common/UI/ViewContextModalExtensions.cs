// Stand-in for the framework's modal showing (SF.Common.UI, ShowModal on a view context): the view is shown on the
// context, above what is there, until it closes or the token ends it; the task gives its result (none when ended by
// the token).
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public static class ViewContextModalExtensions
    {
        public static Task<OperationResult<T>> ShowModal<T, TContentScene>(this IViewContext viewContext,
            IContentViewWithResult<T, TContentScene> view, CancellationToken cancellationToken)
            where TContentScene : AbstractNode =>
            viewContext.Show(view, cancellationToken);

        /// <summary>As ShowModal, for a view named by its result type only.</summary>
        public static Task<OperationResult<T>> ShowModal<T>(this IViewContext viewContext,
            IContentViewWithResult<T, AbstractNode> view, CancellationToken cancellationToken) =>
            viewContext.Show(view, cancellationToken);

        /// <summary>As ShowModal, shown with the given behaviour.</summary>
        public static Task<OperationResult<T>> ShowModal<T, TContentScene>(this IViewContext viewContext,
            IContentViewWithResult<T, TContentScene> view, CancellationToken cancellationToken, IShowingBehavior<AbstractNode> showingBehavior)
            where TContentScene : AbstractNode =>
            viewContext.Show(view, cancellationToken, showingBehavior);
    }
}
