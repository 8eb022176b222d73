/*
 * Adds recompletion error handling to a presentation container. The shared error handling
 * registrations come first, then the recompletion text provider, then its generic descriptor as a
 * directly resolvable PopupTextDescriptor.
 */
using Autofac;
using SF.Common.Utils;
using BRITEVEX.AlbumRecompletion.Common.Error.Presenter;
using BRITEVEX.Viper.Extensions.AsyncTask;
using BRITEVEX.Viper.Extensions.Bootstrap;
using BRITEVEX.Viper.Extensions.Error;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.AlbumRecompletion.Common.Error.Bootstrap
{
    public class RecompletionErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {            
            ErrorHandlingConfiguration.ConfigureBuilder(builder);            

            builder.RegisterType<RecompletionErrorTextsProvider>()
                .As<IGenericErrorTextsProvider>();

            // Resolved through the provider, so consumers asking for a PopupTextDescriptor get the
            // recompletion texts. Order matters because Autofac uses the last registration of a
            // service.
            builder.Register(c => c.Resolve<IGenericErrorTextsProvider>().GenericDescriptor);
        }
    }
}
