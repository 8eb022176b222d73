/*
 * Creates the page indicator dots for the feature info popup. Every dot's creation and
 * initialization starts at once, and all are awaited together.
 */
using System.Threading;
using System.Threading.Tasks;
using Core.Utils;
using Monosyne.Ext;
using SF.Common.View;
using BRITEVEX.StampCards.FeatureInfo.View;

namespace BRITEVEX.StampCards.FeatureInfo.Factory
{
    public class StampCardFeatureInfoPageDotFactory
    {
        private readonly IUIFactory _uiFactory;

        public StampCardFeatureInfoPageDotFactory(IUIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public async Task<StampCardFeatureInfoPageDotView[]> CreateDots(int count, CancellationToken token)
        {
            var totalTask = new Task<StampCardFeatureInfoPageDotView>[count];
            for (int i = 0; i < count; i++)
            {
                totalTask[i] = _uiFactory.CreateAndInitializeAsync<StampCardFeatureInfoPageDotView>(token);
            }

            // A count of zero gives an empty array. If the token is cancelled by the time every
            // dot exists, all created dots are disposed and the shared empty array is returned, so
            // the caller has nothing to clean up.
            var dots = await Task.WhenAll(totalTask);
            if (token.IsCancellationRequested)
            {
                dots.DisposeAll();
                return Array<StampCardFeatureInfoPageDotView>.Empty;
            }

            return dots;
        }
    }
}
