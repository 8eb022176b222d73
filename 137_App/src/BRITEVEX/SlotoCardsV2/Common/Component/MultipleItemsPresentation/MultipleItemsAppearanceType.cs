namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    /// <summary>
    /// How the items of a multiple-items presentation appear (the linear kinds cast to it).
    /// </summary>
    public enum MultipleItemsAppearanceType
    {
        PreviousFaded
    }
}
