/*
 * Registers error handling for the feature. It first applies the shared configuration, then makes
 * the feature's text provider the IGenericErrorTextsProvider.
 */
using Autofac;
using BRITEVEX.SlotoCardsV2.ErrorHandling.Presenter;
using SF.Common.Utils;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;

namespace BRITEVEX.SlotoCardsV2.ErrorHandling.Bootstrap
{
    public class SlotoCardsV2ErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            builder.RegisterType<SlotoCardsV2ErrorTextsProvider>()
                .As<IGenericErrorTextsProvider>();
            // Exposes the provider's GenericDescriptor as a service of its own, read from the
            // resolved provider on each resolution.
            builder.Register(c => c.Resolve<IGenericErrorTextsProvider>().GenericDescriptor);
        }
    }
}
