/*
 * Registers everything the shared win popup needs, from its presenter and view down to the server
 * API and the default reward image command. Every type except the view is registered by type with
 * Autofac's default lifetime, so each resolution gets a new instance.
 */
using Autofac;
using BRITEVEX.ClansTournaments.WinPopupShared.Api;
using BRITEVEX.ClansTournaments.WinPopupShared.Command;
using BRITEVEX.ClansTournaments.WinPopupShared.Interactor;
using BRITEVEX.ClansTournaments.WinPopupShared.Loading;
using BRITEVEX.ClansTournaments.WinPopupShared.Popup.Presenter;
using BRITEVEX.ClansTournaments.WinPopupShared.Popup.View;
using BRITEVEX.ClansTournaments.WinPopupShared.Service;
using BRITEVEX.Viper.Extensions;

namespace BRITEVEX.ClansTournaments.WinPopupShared.Bootstrap
{
    public static class ClansTournamentsWinPopupConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<ClansTournamentsWinPopupPresenter>();
            // The view is created through ViewUtilities rather than by type, and InScopeOf sets
            // its lifetime with ClansTournamentsWinPopupPresenter as the argument.
            builder
                .Register(c => ViewUtilities.CreateView<ClansTournamentsWinPopupView>(c))
                .InScopeOf<ClansTournamentsWinPopupView>(typeof(ClansTournamentsWinPopupPresenter))
                .As<IClansTournamentsWinPopupView>();

            builder.RegisterType<ClansTournamentsWinAssetsLoadingInteractor>()
                .As<IClansTournamentsWinAssetsLoadingInteractor>();
            builder.RegisterType<ClansTournamentsWinCollectInteractor>()
                .As<IClansTournamentsWinCollectInteractor>();
            builder.RegisterType<ClansWinPopupLoadImagesInteractor>()
                .As<IClansWinPopupLoadImagesInteractor>();
            builder.RegisterType<ClansTournamentsWinCollectService>()
                .As<IClansTournamentsWinCollectService>();
            builder.RegisterType<ClansTournamentsWinCollectApi>()
                .As<IClansTournamentsWinCollectApi>();
            builder.RegisterType<GetDefaultWinRewardImageCommand>().As<IGetDefaultWinRewardImageCommand>();
        }
    }
}
