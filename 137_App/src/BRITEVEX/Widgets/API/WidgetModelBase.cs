namespace BRITEVEX.Widgets.API
{
    /// <summary>A widget's model: its kind, what a click on it does, and whether it is in view in the panel's scroll.</summary>
    public abstract class WidgetModelBase
    {
        protected WidgetModelBase(WidgetType type)
        {
            Type = type;
        }

        public WidgetType Type { get; }

        public virtual WidgetClickActionType ClickActionType => WidgetClickActionType.Open;

        public bool IsActive { get; private set; }

        public void SetActivity(bool isActive)
        {
            IsActive = isActive;
        }
    }
}
