// Stand-in for the framework's error handling setup of a presentation
// (BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap.ErrorHandlingConfiguration): registers the error presenter and
// the generic error presenter that a presentation adds as a child when its flow fails, with the generic error texts
// the error presenter shows (a feature that has texts of its own registers them after these).
using Autofac;
using BRITEVEX.TextResources;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using SF.Common.Utils;

namespace BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap
{
    public static class ErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ErrorPresenter>();
            builder.RegisterType<GenericErrorPresenter>();
            builder.Register(c => new PopupTextDescriptor(AppResources.Popups_title_OopsEMark, AppResources.SomethingWentWrong, AppResources.Popups_btnName_Ok));
        }
    }
}
