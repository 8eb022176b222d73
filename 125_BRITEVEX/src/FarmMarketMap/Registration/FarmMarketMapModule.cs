/*
 * Registers the farm market map rules, popup and keyed providers with Autofac, so that the
 * FarmMarket and FarmMarketWithSlotoquest popup kinds both resolve to the same farm setup.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.FarmMarketMap.UI;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.FarmMarketMap.Registration
{
    public class FarmMarketMapModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // ExternallyOwned means Autofac does not dispose these instances; whoever resolves
            // them owns their lifetime.
            builder.RegisterType<FarmMapRules>().ExternallyOwned();
            builder.RegisterType<FarmMapSelectionPopup>().ExternallyOwned();
            
            // The selector injects "farm_market" only into a string constructor parameter named
            // tag; all other parameters come from the container.
            builder.RegisterType<MapSelectionResourceProvider<FarmMapSelectionPopup, FarmMapRules>>().WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag", (pi, ctx) => "farm_market").Keyed<IMapSelectionResourceProvider>(MapPopupKind.FarmMarket);
            // The lambda builds a new config with the same fixed arguments on each resolution.
            builder.Register(m => new MapSelectionConfigProvider(false, string.Empty, new string[0], new string[0], null, null)).Keyed<IMapSelectionConfigProvider>(MapPopupKind.FarmMarket);
            
            // The same two registrations repeat under the FarmMarketWithSlotoquest key, so both
            // keys yield identically configured providers.
            builder.RegisterType<MapSelectionResourceProvider<FarmMapSelectionPopup, FarmMapRules>>().WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag", (pi, ctx) => "farm_market").Keyed<IMapSelectionResourceProvider>(MapPopupKind.FarmMarketWithSlotoquest);
            builder.Register(m => new MapSelectionConfigProvider(false, string.Empty, new string[0], new string[0], null, null)).Keyed<IMapSelectionConfigProvider>(MapPopupKind.FarmMarketWithSlotoquest);
        }
    }
}
