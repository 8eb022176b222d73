// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.MultipleItemsPresentationLinearType is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    public partial class MultipleItemsPresentationLinearType
    {
        public static global::BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.MultipleItemsPresentationType BottomToTop { get; set; }
    }
}
