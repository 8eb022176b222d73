namespace BRITEVEX.Widgets.View
{
    /// <summary>
    /// Whether the widget panel is shown or hidden.
    /// </summary>
    public enum WidgetPanelState
    {
        /// <summary>
        /// Show panel widget.
        /// </summary>
        PanelOpened,

        /// <summary>
        /// Hide panel widget.
        /// </summary>
        PanelClosed
    }
}
