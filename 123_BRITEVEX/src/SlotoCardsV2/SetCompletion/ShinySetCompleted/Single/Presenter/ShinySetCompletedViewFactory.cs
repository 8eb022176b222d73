/*
 * Creates and disposes the shiny set popup views for the presenter. The rewards type chooses the
 * class: CoinsOnly loads the coins-only view, ExtraRewards loads the full view with the extra
 * prize container, and any other value returns null, which the presenter treats as failure.
 * DisposeView skips a null or already disposed view and logs, rather than throws, any error raised
 * while disposing.
 */
using Monosyne;
using SF.Common.View;
using BRITEVEX.SlotoCardsV2.SetCompletion.Common.Model;
using BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.View;
using System;
using System.Threading;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.SlotoCardsV2.SetCompletion.ShinySetCompleted.Single.Presenter
{
    internal class ShinySetCompletedViewFactory : IShinySetCompletedViewFactory
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ShinySetCompletedViewFactory");

        private readonly IUIFactory _uiFactory;

        public ShinySetCompletedViewFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<IShinySetCompletedView> CreateShinySetCompletedView(SetCompletedRewardsType rewardsType, CancellationToken stopToken)
        {
            switch (rewardsType)
            {
                case SetCompletedRewardsType.CoinsOnly:
                    // Both cases load the class through its SceneResource attribute and pass the
                    // stop token through to the load.
                    return await _uiFactory.CreateWithAttrAsync<ShinySetCompletedCoinsOnlyView, SF.Common.UI.SceneResourceAttribute>(true, null, stopToken);
                case SetCompletedRewardsType.ExtraRewards:
                    return await _uiFactory.CreateWithAttrAsync<ShinySetCompletedView, SF.Common.UI.SceneResourceAttribute>(true, null, stopToken);
                default:
                    return null;
            }
        }

        public void DisposeView(IShinySetCompletedView view)
        {
            if (view == null || view.IsDisposed)
            {
                return;
            }
            try
            {
                view.Dispose();
            }
            catch (Exception ex)
            {
                // Swallowing the error lets the presenter carry on with the rest of OnDispose.
                Log.Error("Error during dispose view: ", ex);
            }
        }
    }
}
