namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    /// <summary>
    /// The linear layouts of a multiple-items presentation.
    /// </summary>
    public enum MultipleItemsPresentationLinearType
    {
        BottomToTop
    }
}
