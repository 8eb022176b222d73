namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    /// <summary>
    /// How a multiple-items presentation lays its items out (the linear types cast to it).
    /// </summary>
    public enum MultipleItemsPresentationType
    {
        BottomToTop
    }
}
