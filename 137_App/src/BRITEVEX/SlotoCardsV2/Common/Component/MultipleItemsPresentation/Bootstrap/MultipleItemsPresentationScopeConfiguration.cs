// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Bootstrap.MultipleItemsPresentationScopeConfiguration is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Bootstrap
{
    public partial class MultipleItemsPresentationScopeConfiguration
    {
    }
}
