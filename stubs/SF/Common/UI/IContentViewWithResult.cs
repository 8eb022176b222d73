// Stand-in for the framework's view-with-result contract (SF.Common.UI.IContentViewWithResult<T, TContentScene>): a
// view that a view context shows (its node, View) and that ends with a result (Result completes when it closes); its
// owner disposes it.
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace SF.Common.UI
{
    public interface IContentViewWithResult<T, out TContentScene> : System.IDisposable where TContentScene : AbstractNode
    {
        TContentScene View { get; }

        /// <summary>Completes with the view's result when it closes.</summary>
        Task<T> Result { get; }

        /// <summary>The view is on screen.</summary>
        void OnShow();

        /// <summary>Closes the view with the result.</summary>
        void DoClose(T result);

        /// <summary>Raised once the view closes, with its result.</summary>
        event System.Action<global::Core.OperationResult<T>> Closed;
    }
}
