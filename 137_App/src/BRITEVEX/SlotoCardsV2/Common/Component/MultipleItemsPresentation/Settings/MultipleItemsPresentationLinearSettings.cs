namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Settings
{
    /// <summary>
    /// The settings of a linear presentation: its direction, how items appear, how much they overlap (a share of an
    /// item's size) and the space between them.
    /// </summary>
    public class MultipleItemsPresentationLinearSettings
    {
        public MultipleItemsPresentationLinearSettings(MultipleItemsPresentationType presentationType,
            MultipleItemsAppearanceType appearanceType, float overlapItemsFactor, float spacing)
        {
            PresentationType = presentationType;
            AppearanceType = appearanceType;
            OverlapItemsFactor = overlapItemsFactor;
            Spacing = spacing;
        }

        public MultipleItemsPresentationType PresentationType { get; }

        public MultipleItemsAppearanceType AppearanceType { get; }

        public float OverlapItemsFactor { get; }

        public float Spacing { get; }
    }
}
