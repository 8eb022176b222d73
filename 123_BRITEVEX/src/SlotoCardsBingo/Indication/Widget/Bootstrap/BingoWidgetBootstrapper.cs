/*
 * Registers the in-game bingo widget with the Autofac builder: its builder, its show command, the
 * widget listener (also as its own type) and the machine listener behind its interface.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap.Command;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.ExternalListeners;
using BRITEVEX.SlotoCardsBingo.Indication.Widget.View;

namespace BRITEVEX.SlotoCardsBingo.Indication.Widget.Bootstrap
{
    public class BingoWidgetBootstrapper
    {
        public void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WidgetBuilder>().As<IWidgetBuilder>();
            builder.RegisterType<ShowBingoWidgetCommand>().As<IEventBusCommand>().AsSelf();
            builder.RegisterType<WidgetListener>().As<IWidgetListener>().AsSelf();
            builder.RegisterType<MachineListener>().As<IMachineListener>();
            RegisterViews(builder);
        }

        private void RegisterViews(ContainerBuilder builder)
        {
            // ExternallyOwned leaves the view's disposal to the code that owns the widget.
            builder.RegisterType<BingoWidgetView>().ExternallyOwned();
        }
    }
}
