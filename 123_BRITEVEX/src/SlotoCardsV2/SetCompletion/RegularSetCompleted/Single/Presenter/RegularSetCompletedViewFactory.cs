/*
 * Creates the regular set-completion popup through the shared UI factory and disposes it again
 * later. The view class is resolved together with the SceneResourceAttribute that carries its
 * scene path. Disposal ignores missing or already disposed views and logs failures instead of
 * throwing.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.View;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.RegularSetCompleted.Single.Presenter
{
    internal class RegularSetCompletedViewFactory : IRegularSetCompletedViewFactory
    {
        private readonly IUIFactory _uiFactory;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RegularSetCompletedViewFactory));

        public RegularSetCompletedViewFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        /// <summary>
        /// The type arguments select the concrete SetCompletionView and its scene attribute; the
        /// token is passed through so creation can be cancelled.
        /// </summary>
        public async Task<ISetCompletionView> CreateRegularSetCompletedView(CancellationToken stopToken)
        {
            return await _uiFactory.CreateWithAttrAsync<SetCompletionView, SceneResourceAttribute>(true, null, stopToken);
        }

        public void DisposeView(ISetCompletionView view)
        {
            if (view == null || view.IsDisposed)
            {
                return;
            }

            // An exception from Dispose is logged and swallowed, so the caller's own cleanup keeps
            // going.
            try
            {
                view.Dispose();
            }
            catch (System.Exception e)
            {
                Log.Error("Error during dispose view: ", e);
            }
        }
    }
}
