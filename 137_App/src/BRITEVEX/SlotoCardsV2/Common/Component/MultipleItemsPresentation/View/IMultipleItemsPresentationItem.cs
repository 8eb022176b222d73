using Monosyne;
using Monosyne.Models;
using Monosyne.Scene.V3;

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View
{
    /// <summary>
    /// One item of a multiple-items presentation: its bounds, transform, node and draw order, which the presentation
    /// lays out and animates.
    /// </summary>
    public interface IMultipleItemsPresentationItem
    {
        Rectangle ItemBoundingRect { get; }
        TransformModel ItemTransformModel { get; }
        AbstractNode Node { get; }
        int DrawOrder { get; set; }
    }
}
