namespace BRITEVEX.Widgets.API
{
    /// <summary>The widgets panel's scroll, where features put their widgets.</summary>
    public interface IWidgetRegistrator
    {
        void RegisterWidget<TModel, TView>(TView view, TModel model) where TModel : WidgetModelBase where TView : WidgetViewBase<TModel>;

        void UnregisterWidget(WidgetModelBase model);
    }
}
