/*
 * Registers the error presenter and a factory that builds a GenericErrorPopup view through
 * ViewUtilities. With Autofac's default lifetime, each resolution of IGenericErrorPopup gets a new
 * popup.
 */
using Autofac;
using BRITEVEX.ClansTournaments.ErrorHandling.Presenter;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansTournaments.ErrorHandling.Bootstrap
{
    public class ErrorHandlingConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ClansTournamentsErrorPresenter>();

            builder
                .Register(c => ViewUtilities.CreateView<GenericErrorPopup>(c))
                .As<IGenericErrorPopup>();
        }
    }
}
