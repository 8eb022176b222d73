// Stand-in for the framework's machine activity listener registrations (BRITEVEX.Viper.Extensions.MachineActivityListener
// .Bootstrap): the listener presenter and the machine's activity as the slots tell it on the event bus, one per
// presentation container.
using Autofac;
using BRITEVEX.Viper.Extensions.MachineActivityListener.Presenter;

namespace BRITEVEX.Viper.Extensions.MachineActivityListener.Bootstrap
{
    public static class MachineActivityListenerConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<MachineActivity>().SingleInstance();
            builder.RegisterType<MachineActivityListenerPresenter>();
        }
    }
}
