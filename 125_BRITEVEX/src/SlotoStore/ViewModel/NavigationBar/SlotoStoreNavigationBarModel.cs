/*
 * Holds the navigation buttons keyed by section type. Empty has no buttons, and Stub has one Coins
 * button with a null icon stream and no extra indication. Both are shared static instances whose
 * dictionaries can still be changed, so adding to them affects every place that uses them.
 */
using System.Collections.Generic;

namespace BRITEVEX.SlotoStore.ViewModel.NavigationBar
{
    public class SlotoStoreNavigationBarModel
    {
        public readonly Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel> ButtonsPerTab;

        public static readonly SlotoStoreNavigationBarModel Empty =
            new SlotoStoreNavigationBarModel(new Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel>());

        public static readonly SlotoStoreNavigationBarModel Stub =
            new SlotoStoreNavigationBarModel(new Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel>()
            {
                {
                    SlotoStoreSectionType.Coins,
                    new SlotoStoreNavigationButtonModel(SlotoStoreSectionType.Coins, System.IO.Stream.Null, false)
                }
            });

        public SlotoStoreNavigationBarModel(Dictionary<SlotoStoreSectionType, SlotoStoreNavigationButtonModel> buttonsPerTab)
        {
            ButtonsPerTab = buttonsPerTab;
        }
    }
}
