/*
 * Registers the Grizzly King map's rules, selection popup and resource provider with Autofac,
 * keying the provider and a map selection config provider by MapPopupKind.GrizzlyKing so callers
 * resolve both through that kind.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.GrizzlyKingMap.UI;

namespace BRITEVEX.GrizzlyKingMap.Registration
{
    public class GrizzlyKingMapModule : IModuleBootstrapper
    {
        private const string GrizzlyKingMapAssetTag = "grizzly_king_map";

        public void Register(ContainerBuilder builder)
        {
            // ExternallyOwned means the container never disposes these instances; whoever resolves
            // them owns their cleanup.
            builder.RegisterType<GrizzlyKingMapRules>().ExternallyOwned();
            builder.RegisterType<GrizzlyKingMapSelectionPopup>().ExternallyOwned();
            // Only a string constructor parameter named tag receives the asset tag; every other
            // parameter is resolved from the container.
            builder.RegisterType<MapSelectionResourceProvider<GrizzlyKingMapSelectionPopup, GrizzlyKingMapRules>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag",
                    (pi, ctx) => GrizzlyKingMapAssetTag)
                .Keyed<IMapSelectionResourceProvider>(MapPopupKind.GrizzlyKing);

            // Built once during registration, so every resolution under this key returns this same
            // instance.
            var configProvider = new MapSelectionConfigProvider(
                writeToServer: true,
                averageBetKey: "grizzlyKingAverageBet",
                metricsKeys: new string[] {},
                metricsMilestonesKeys: new [] { "GrizzlyKingWheel_0", "GrizzlyKingWheel_1", "GrizzlyKingWheel_2", "GrizzlyKingWheel_3", "GrizzlyKingSuperCoinGrab" },
                boostsKeys: new [] { "PATH", "REPEAT_WIN" },
                autoSelectConfig: new AutoSelectConfig(0, "PATH"));
            builder.Register((m) => configProvider).Keyed<IMapSelectionConfigProvider>(MapPopupKind.GrizzlyKing);
        }
    }
}
