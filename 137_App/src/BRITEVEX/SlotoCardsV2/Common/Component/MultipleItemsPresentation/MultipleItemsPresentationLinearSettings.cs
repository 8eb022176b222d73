// Stand-in written from the program's callers: BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.MultipleItemsPresentationLinearSettings is used here but not held by this program.

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    public partial class MultipleItemsPresentationLinearSettings
    {
        public MultipleItemsPresentationLinearSettings() { }
        public MultipleItemsPresentationLinearSettings(dynamic arg0, dynamic arg1, float overlapItemsFactor, float arg3) { }
    }
}
