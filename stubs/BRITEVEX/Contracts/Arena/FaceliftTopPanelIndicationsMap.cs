// Stand-in for the arena framework's top panel indications map (BRITEVEX.Contracts.Arena.FaceliftTopPanelIndicationsMap):
// keeps the containers the top panel publishes on "BRITEVEX.Arena:TopPanel"/TopPanelInitialized until it is deinitialized.
using System.Collections.Generic;
using Autofac;
using BRITEVEX.AutofacExtensions;
using EventBus;
using EventBus.Extensions;
using Monosyne.Scene.V3;

namespace BRITEVEX.Contracts.Arena
{
    public class FaceliftTopPanelIndicationsMap : IFaceliftTopPanelIndicationsMap
    {
        private Dictionary<string, ContainerNode> _indicationsMap;

        public FaceliftTopPanelIndicationsMap(IEventBusSubscriber eventBusSubscriber)
        {
            eventBusSubscriber.Subscribe<Dictionary<string, ContainerNode>>("BRITEVEX.Arena:TopPanel", "TopPanelInitialized", map => _indicationsMap = map);
            eventBusSubscriber.SubscribeSimple("BRITEVEX.Arena:TopPanel", "TopPanelDeinitialized", () => _indicationsMap = null);
        }

        public bool TryGetIndicationsMap(out Dictionary<string, ContainerNode> indicationsMap)
        {
            indicationsMap = _indicationsMap;
            return indicationsMap != null;
        }
    }

    public class FaceliftTopPanelIndicationsMapModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<FaceliftTopPanelIndicationsMap>().As<IFaceliftTopPanelIndicationsMap>().SingleInstance().AutoActivate();
        }
    }
}
