namespace BRITEVEX.Widgets.API
{
    /// <summary>What a click on a widget does (reported with the click).</summary>
    public enum WidgetClickActionType
    {
        Open,
        UrlLink
    }
}
