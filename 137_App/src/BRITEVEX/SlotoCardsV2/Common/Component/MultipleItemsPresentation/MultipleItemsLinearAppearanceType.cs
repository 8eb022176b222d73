namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    /// <summary>
    /// How the items of a linear presentation appear: PreviousFaded fades the earlier items as the next one comes.
    /// </summary>
    public enum MultipleItemsLinearAppearanceType
    {
        PreviousFaded
    }
}
