/*
 * Creates one milestone view for one challenge milestone, either the full view or the content-only
 * view. Each method asks the data builder for a one-element index list and returns null if
 * cancellation was requested meanwhile. Otherwise it creates and initializes the view through the
 * UI factory, fills it with the first built entry, and returns it paired with that entry's reward.
 */
namespace BRITEVEX.LevelRushRally.View.Common
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    using API.ViewContracts;
    using API.ViewContracts.Data;
    using Arena;
    using JetBrains.Annotations;
    using Shared.View.Arena;
    using SF.Common.View;

    [PublicAPI]
    public class LevelRushRallyMilestoneViewFactory : ILevelRushRallyMilestoneViewFactory
    {
        private readonly ILevelRushRallyMilestoneViewDataBuilder _viewDataBuilder;
        private readonly IUIFactory _uiFactory;

        public LevelRushRallyMilestoneViewFactory(
            ILevelRushRallyMilestoneViewDataBuilder viewDataBuilder,
            IUIFactory uiFactory)
        {
            this._viewDataBuilder = viewDataBuilder;
            this._uiFactory = uiFactory;
        }

        public async Task<LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView>> CreateMilestoneView(
            string challengeId,
            int milestoneIndex,
            CancellationToken cancellationToken = default,
            bool setupBallinkoIndication = false,
            bool showNextIndex = false)
        {
            var viewDatas = await this._viewDataBuilder.Build(
                challengeId,
                new List<int>(1) { milestoneIndex },
                cancellationToken,
                setupBallinkoIndication,
                showNextIndex);

            // Cancellation is checked only after the build, so callers must handle a null result.
            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            // First throws if the builder returns no entries for the requested index.
            var viewData = viewDatas.First();
            var view = await this._uiFactory.CreateAndInitializeAsync<LevelRushRallyArenaMilestoneView>(cancellationToken);
            view.SetViewData(viewData);

            return new LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneView>(view, viewData.Reward);
        }

        public async Task<LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneViewContent>> CreateMilestoneContentView(
            string challengeId,
            int milestoneIndex,
            CancellationToken cancellationToken = default,
            bool showNextIndex = false)
        {
            // Same steps as CreateMilestoneView, except that setupBallinkoIndication is always
            // passed as false.
            var viewDatas = await this._viewDataBuilder.Build(
                challengeId,
                new List<int>(1) { milestoneIndex },
                cancellationToken,
                false,
                showNextIndex);

            if (cancellationToken.IsCancellationRequested)
            {
                return null;
            }

            var viewData = viewDatas.First();
            var view = await this._uiFactory.CreateAndInitializeAsync<LevelRushRallyArenaMilestoneViewContent>(cancellationToken);
            view.SetViewData(viewData);

            return new LevelRushMilestoneViewResult<ILevelRushRallyArenaMilestoneViewContent>(view, viewData.Reward);
        }
    }
}
