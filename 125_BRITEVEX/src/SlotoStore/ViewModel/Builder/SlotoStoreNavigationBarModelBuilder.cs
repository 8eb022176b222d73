/*
 * Builds the navigation bar with one button per SlotoStoreSectionType value. Each button holds the
 * sidebar icon stream from the dynamic assets provider and has no extra indication. Icons are
 * fetched one at a time, each awaited before the next, in the order Enum.GetValues returns. A
 * fetch that fails faults Build, and no partial model is returned.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BRITEVEX.SlotoStore.DynamicAssets;
using BRITEVEX.SlotoStore.ViewModel.Builder.Interfaces;
using BRITEVEX.SlotoStore.ViewModel.NavigationBar;

namespace BRITEVEX.SlotoStore.ViewModel.Builder
{
    public class SlotoStoreNavigationBarModelBuilder : ISlotoStoreNavigationBarModelBuilder
    {
        private readonly ISlotoStoreDynamicAssetsProvider _slotoStoreDynamicAssetsProvider;

        public SlotoStoreNavigationBarModelBuilder(ISlotoStoreDynamicAssetsProvider slotoStoreDynamicAssetsProvider)
        {
            _slotoStoreDynamicAssetsProvider = slotoStoreDynamicAssetsProvider;
        }

        public async Task<SlotoStoreNavigationBarModel> Build()
        {
            var types = Enum.GetValues(typeof(SlotoStoreSectionType));
            // Filled by BuildButtonModel as each icon arrives and then wrapped unchanged in the
            // bar model.
            var btnModels = new Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel>();
            foreach (var type in types)
            {
                await BuildButtonModel((SlotoStoreSectionType)type, btnModels);
            }

            return new SlotoStoreNavigationBarModel(btnModels);
        }

        private async Task BuildButtonModel(SlotoStoreSectionType type, Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel> map)
        {
            var iconStream = await _slotoStoreDynamicAssetsProvider.GetSidebarItemImageByType(type);

            // The stream is stored as returned, and the extra indication flag is always false
            // here.
            map.Add(type, new SlotoStoreNavigationButtonModel(type, iconStream, false));
        }
    }
}
