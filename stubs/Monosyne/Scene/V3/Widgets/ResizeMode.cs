// Stand-in for the Monosyne engine's table row sizing (Monosyne.Scene.V3.Widgets.ResizeMode).
namespace Monosyne.Scene.V3.Widgets
{
    public enum ResizeMode
    {
        Fixed,
        Expanding,
        None,
        CropOrExpand,
        PercentFromViewport,
        Shrink,
        Strong,
        Scale,
        FixedToMinimum,
        ShrinkToMaximum,
        AspectFit,
        Auto,
        /// <summary>The row takes its item's size.</summary>
        FollowItem,
        /// <summary>Each cell sized to its item (the payment page's cards).</summary>
        Item,
        Stretch,
        /// <summary>Each column sized relative to the table (the store's grid).</summary>
        Relative,
        FillParent,
        Resizable,
        /// <summary>The columns sized along the table's width (125/Dashes' rewards scroll).</summary>
        Horizontal,
        /// <summary>The columns stretch to the table's width, as FillParent (125/XHunt's payment rewards).</summary>
        FitParent = FillParent,
        /// <summary>The columns fill the table's width, as FillParent (125/XHunt's triggers list).</summary>
        FilledPodium = FillParent
    }
}
