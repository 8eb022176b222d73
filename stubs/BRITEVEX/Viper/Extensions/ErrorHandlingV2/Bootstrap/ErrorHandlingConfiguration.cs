// Stand-in for the framework's error handling setup of a presentation
// (BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap.ErrorHandlingConfiguration): registers the error presenter and
// the generic error presenter that a presentation adds as a child when its flow fails.
using Autofac;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap
{
    public static class ErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ErrorPresenter>();
            builder.RegisterType<GenericErrorPresenter>();
        }
    }
}
