/*
 * Registers the machine-icon feature's controllers, assets configuration, presenters, view and
 * animation sync context with an Autofac ContainerBuilder. The assets configuration and sync
 * context are exposed only through their shared interfaces, so consumers resolve them as
 * IDashesAssetsConfiguration and IDashesSyncContext.
 */
using Autofac;
using JetBrains.Annotations;
using BRITEVEX.Dashes.Common.Assets;
using BRITEVEX.Dashes.Common.Sync;
using BRITEVEX.Dashes.MachineIcon.Assets;
using BRITEVEX.Dashes.MachineIcon.Controller;
using BRITEVEX.Dashes.MachineIcon.Sync;
using BRITEVEX.Dashes.MachineIcon.View;
using BRITEVEX.Dashes.MachineIcon.View.Presenter;

namespace BRITEVEX.Dashes.MachineIcon.Registration
{
    public class DashesMachineIconBootstrapper
    {
        public static void Register([NotNull] string scope, [NotNull] ContainerBuilder builder)
        {
            #region Controllers

            // ExternallyOwned means Autofac does not dispose these instances when the scope ends,
            // so whoever removes them must.
            builder.RegisterType<DashesMachineIconActivationController>().ExternallyOwned();
            builder.RegisterType<DashesMachineIconController>().ExternallyOwned();

            #endregion

            #region Assets

            builder.RegisterType<DashesMachineIconAssetsConfiguration>().As<IDashesAssetsConfiguration>();

            #endregion

            #region View

            builder.RegisterType<DashesMachineIconPresenter>();
            builder.RegisterType<DashesMachineIconMissionTooltipPresenter>();
            builder.RegisterType<DashesMachineIconProgressPresenter>();
            builder.RegisterType<DashesMachineIcon>().ExternallyOwned();

            #endregion

            #region Sync

            builder.RegisterType<DashesMachineIconAnimationSyncContext>().As<IDashesSyncContext>();

            #endregion
        }
    }
}
