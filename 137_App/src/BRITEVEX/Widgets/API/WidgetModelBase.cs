namespace BRITEVEX.Widgets.API
{
    /// <summary>A widget's model: its kind, what a click on it does, and whether it is in view in the panel's scroll.</summary>
    public abstract class WidgetModelBase
    {
        protected WidgetModelBase(WidgetType type)
        {
            Type = type;
        }

        protected WidgetModelBase(WidgetType type, WidgetClickActionType clickActionType) : this(type)
        {
            _clickActionType = clickActionType;
        }

        private readonly WidgetClickActionType _clickActionType = WidgetClickActionType.Open;

        public WidgetType Type { get; }

        public virtual WidgetClickActionType ClickActionType => _clickActionType;

        public bool IsActive { get; private set; }

        public void SetActivity(bool isActive)
        {
            IsActive = isActive;
        }
    }
}
