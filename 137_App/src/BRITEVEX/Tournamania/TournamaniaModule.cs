using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Tournamania.View;

namespace BRITEVEX.Tournamania
{
    /// <summary>
    /// Registers the contest popups' device behaviour, which the popups (TournamaniaGenericPopup) take from the
    /// container when the UI factory builds them, and the tournaments by game (TournamaniaService). The contest endpoints (IContestApi) have no implementation in the tree.
    /// </summary>
    public class TournamaniaModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<TournamaniaPopupBehavior>().SingleInstance();
            builder.RegisterType<TournamaniaService>().As<BRITEVEX.Tournamania.API.Contracts.ITournamaniaService>().SingleInstance();
        }
    }
}
