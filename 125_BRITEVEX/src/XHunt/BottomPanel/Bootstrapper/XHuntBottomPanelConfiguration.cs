/*
 * Registers the bottom panel's buy, triggers and arena presenters as concrete types and their
 * interactors behind interfaces. XHuntConfiguration.ConfigureBuilder calls it, so these
 * registrations land in each screen's builder rather than the module container.
 */
using BRITEVEX.XHunt.BottomPanel.Interactor;
using BRITEVEX.XHunt.BottomPanel.Presenter;
using Autofac;

namespace BRITEVEX.XHunt.BottomPanel.Bootstrapper
{
    public static class XHuntBottomPanelConfiguration
    {
        public static void ConfigureBuilder(ContainerBuilder builder)
        {
            builder.RegisterType<XHuntBottomPanelBuyPresenter>();
            builder.RegisterType<XHuntBottomPanelTriggersPresenter>();
            builder.RegisterType<XHuntBottomPanelArenaPresenter>();

            builder.RegisterType<XHuntBottomPanelBuyInteractor>().As<IXHuntBottomPanelBuyInteractor>();
            builder.RegisterType<XHuntBottomPanelTriggersInteractor>().As<IXHuntBottomPanelTriggersInteractor>();
            builder.RegisterType<XHuntBottomPanelArenaInteractor>().As<IXHuntBottomPanelArenaInteractor>();
        }
    }
}
