// Stand-in for the framework's view context (SF.Common.UI.IViewContext): where views are shown. Show puts a view on
// the context and waits for its result (cancelled with the token); Lock waits until no other lock holds the context
// and gives a context that holds it until disposed; CreateChild gives a context over the same place that ends with
// the token. The concrete one is SF.Common.View.ViewContext.
using System;
using System.Threading;
using System.Threading.Tasks;
using Core;
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public partial interface IViewContext : IDisposable
    {
        string Id { get; }

        bool IsAlive { get; }

        bool IsLocked { get; }

        Task<OperationResult<T>> Show<T, TContentScene>(IContentViewWithResult<T, TContentScene> contentViewWithResult,
            CancellationToken cancellationToken = default(CancellationToken), IShowingBehavior<AbstractNode> showingBehavior = null)
            where TContentScene : AbstractNode;

        Task<IViewContext> Lock(CancellationToken cancellationToken = default(CancellationToken));

        IViewContext CreateChild(CancellationToken cancellationToken = default(CancellationToken));
    }
}
