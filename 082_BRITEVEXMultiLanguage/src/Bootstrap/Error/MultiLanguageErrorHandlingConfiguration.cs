/*
 * Sets up error handling for the module: the shared configuration first, then the
 * language-switching error texts and their popup descriptor.
 */
namespace BRITEVEX.MultiLanguage.Bootstrap.Error
{
    using Autofac;
    using SF.Common.Utils;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Bootstrap;
    using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Interactor;

    public static class MultiLanguageErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            ErrorHandlingConfiguration.ConfigureBuilder(builder);
            // Registered after the shared setup, so under Autofac's default that the last
            // registration wins, this provider is resolved for IGenericErrorTextsProvider.
            builder.RegisterType<MultiLanguageErrorTextsProvider>().As<IGenericErrorTextsProvider>();
            builder.Register(c => c.Resolve<IGenericErrorTextsProvider>().GenericDescriptor);
        }
    }
}
