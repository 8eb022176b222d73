/*
 * Registers the conversion-duplicates module in the application container: the user action that
 * opens the popup and its analytics, the event bus commands and their command implementations, the
 * instance storage, the builder and service, the root presenter and the concrete view types. The
 * builder registered here later adds the per-presentation registrations on top of this container.
 */
using Autofac;
using EventBus.Extensions.Commands;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.UserActions;
using BRITEVEX.AlbumRecompletion.Common.Error.Bootstrap;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command.Storage;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.Interactor;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Info.View;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.Service;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Popup.View;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Confirmation.View;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.ConversionDuplicates.Analytics;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Bootstrap
{
    public class ConversionDuplicatesConfiguration
    {
        public static void ConfigureModule(ContainerBuilder builder)
        {
            builder.RegisterType<OpenConversionPopupUserAction>().As<Shared.UserMessages.IUserAction>();
            builder.RegisterType<OpenConversionPopupUserActionAnalytics>().As<IOpenConversionPopupUserActionAnalytics>();
            // AsSelf together with As<IEventBusCommand> lets the command be resolved directly and
            // also be included when every IEventBusCommand registration is resolved as a
            // collection.
            builder.RegisterType<StartConversionDuplicatesEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<StartConversionDuplicatesCommand>().As<IStartConversionDuplicatesCommand>();
            builder.RegisterType<GetConversionAvailabilityEventBusCommand>().AsSelf().As<IEventBusCommand>();
            builder.RegisterType<GetConversionAvailabilityCommand>().As<IGetConversionAvailabilityCommand>();
            // SingleInstance gives the container one shared storage, while the other registrations
            // here use Autofac's default of a new instance per resolve.
            builder.RegisterType<ConversionDuplicatesInstanceStorage>()
                .As<IConversionDuplicatesInstanceStorage>().SingleInstance();
            builder.RegisterType<ConversionDuplicatesBuilder>().AsSelf().As<IConversionDuplicatesBuilder>();
            builder.RegisterType<ConversionDuplicatesService>().As<IConversionDuplicatesService>();

            builder.RegisterType<ConversionDuplicatesRootPresenter>();
            RegisterViews(builder);
        }

        /// <summary>
        /// Registers the three view classes by concrete type only; no interface mapping is made for
        /// them here.
        /// </summary>
        private static void RegisterViews(ContainerBuilder builder)
        {
            builder.RegisterType<ConversionDuplicatesPopup>();
            builder.RegisterType<ConversionConfirmationPopup>();
            builder.RegisterType<ConversionInfoView>();
        }
    }
}
