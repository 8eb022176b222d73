using Autofac;
using SF.Common.Utils;
using BRITEVEX.AlbumRecompletion.Common.Error.Presenter;
using SM.Viper.Extensions.AsyncTask;
using SM.Viper.Extensions.Bootstrap;
using SM.Viper.Extensions.Error;
using SM.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using SM.Viper.Extensions.ErrorHandlingV2.Interactor;
using SM.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.AlbumRecompletion.Common.Error.Bootstrap
{
    public class RecompletionErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {            
            // Base error handling is registered before the recompletion texts provider.
            ErrorHandlingConfiguration.ConfigureBuilder(builder);            

            builder.RegisterType<RecompletionErrorTextsProvider>()
                .As<IGenericErrorTextsProvider>();

            // Exposes the descriptor itself as a service, so consumers can take the texts without
            // depending on the provider.
            builder.Register(c => c.Resolve<IGenericErrorTextsProvider>().GenericDescriptor);
        }
    }
}
