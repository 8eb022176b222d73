namespace BRITEVEX.Widgets.API
{
    /// <summary>The kinds of widget in a machine's widgets panel, by the ids the widgets service gives them.</summary>
    public enum WidgetType
    {
        Trophies,
        QuickBuyOffer,
        Snakes,
    }
}
