/*
 * Keeps at most one widget alive, tied to the current view context. After initialization, every
 * ViewContextChanged disposes the existing widget and builds a new one only when the application
 * state is Parallax. Disposal unsubscribes and disposes the widget.
 */
using System;
using SF.Common.Controllers;
using SF.Common.Controllers.Infra;
using SF.Common.GameState;
using SF.Common.UI;
using SF.Common.View.Communication;
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.Widget.Bootstrap
{
  internal class XHuntWidgetController : ControllerBase
  {
    private readonly IObservableViewContext _observableViewContext;
    private readonly IXHuntWidgetBuilder _widgetBuilder;

    private IDisposable _widgetRoot;
    
    public XHuntWidgetController(IObservableViewContext observableViewContext, IXHuntWidgetBuilder widgetBuilder)
    {
      _observableViewContext = observableViewContext;
      _widgetBuilder = widgetBuilder;
    }
    
    protected override void OnInitialize()
    {
      _observableViewContext.ViewContextChanged += OnViewContextReady;
    }

    protected override void OnStart()
    {
    }

    protected override void OnStop()
    {
    }

    protected override void OnDispose()
    {
      _observableViewContext.ViewContextChanged -= OnViewContextReady;
      DisposeWidget();
    }

    private void OnViewContextReady()
    {
      // The old widget is always torn down first, so a switch to any other state leaves no widget.
      DisposeWidget();

      if (_observableViewContext.ViewContextApplicationState != ApplicationState.Parallax)
        return;
      
      AddWidget(_observableViewContext.ViewContext);
    }

    private void DisposeWidget()
    {
      // The null check makes repeated calls harmless, for example a context change followed by
      // controller disposal.
      if (_widgetRoot == null)
        return;

      _widgetRoot.Dispose();
      _widgetRoot = null;
    }

    private void AddWidget(IViewContext viewContext)
    {
      _widgetRoot = _widgetBuilder.Build(viewContext);
    }
  }
}
