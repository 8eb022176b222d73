namespace BRITEVEX.Widgets.API
{
    /// <summary>Which machine the widgets are asked for: a main machine or an adventure room.</summary>
    public enum WidgetFlow
    {
        MAIN,
        ADVENTURE,
        Progress,
        SimpleMachine,
        LeftSidePanel
    }
}
