/*
 * Contract for asynchronously building per-trophy panel view data. It takes a state model, dynamic
 * asset models keyed by long, an eligibility flag and reward SKU unit lists keyed by string.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.Bundles.API.Model;
using BRITEVEX.Trophies.Common.Model;
using BRITEVEX.Trophies.MainPanel.Model;

namespace BRITEVEX.Trophies.MainPanel.Builder
{
    public interface ITrophiesPanelViewDataBuilder
    {
        Task<IReadOnlyList<TrophiesPanelViewData>> Build(
            TrophiesStateModel stateModel,
            IReadOnlyDictionary<long, TrophiesDynamicAssetsModel> assetModels,
            bool eligibility,
            Dictionary<string, List<BundleSkuUnitModel>> rewards);
    }
}
