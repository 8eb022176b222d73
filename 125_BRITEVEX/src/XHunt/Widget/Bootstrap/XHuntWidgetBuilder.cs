/*
 * Builds one widget presentation per view context. A PresentationBuilder is made from the parent
 * Autofac scope and the thread environment's task scheduler, configured through
 * XHuntWidgetConfiguration.ConfigureBuilder, and asked for an XHuntWidgetRootPresenter.
 */
using Autofac;
using Monosyne.Threading;
using SF.Common.UI;
using BRITEVEX.Viper;

namespace BRITEVEX.XHunt.Widget.Bootstrap
{
  public class XHuntWidgetBuilder : IXHuntWidgetBuilder
  {
    private readonly ILifetimeScope _parentLifetimeScope;
    private readonly System.Threading.Tasks.TaskScheduler _scheduler;
    
    public XHuntWidgetBuilder(ILifetimeScope parentLifetimeScope, IThreadEnvironment threadEnvironment)
    {
      _parentLifetimeScope = parentLifetimeScope;
      // The scheduler is read once here and reused for every Build.
      _scheduler = threadEnvironment.TaskScheduler;
    }

    public PresentationRoot Build(IViewContext viewContext)
    {
      return new PresentationBuilder(_parentLifetimeScope, _scheduler)
        .SetConfiguration(builder => XHuntWidgetConfiguration.ConfigureBuilder(builder, viewContext))
        .Build<XHuntWidgetRootPresenter>();
    }
  }
}
