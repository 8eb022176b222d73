/*
 * Registers the Autofac components for the Wolf3 progress-map popup under two keys,
 * MapPopupKind.Wolf3 and Wolf3WithSlotoquest, with identical registrations for each key. The
 * popup, the rules and the clan-info view are externally owned, so the container does not dispose
 * them. The selection resource provider gets the asset tag through its string constructor
 * parameter named "tag". A single config provider instance serves both keys.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.ProgressMap.UI;
using BRITEVEX.Wolf3Map.UI;

namespace BRITEVEX.Wolf3Map.Registration
{
    public class Wolf3MapModule : IModuleBootstrapper
    {
        private const string Wolf3MapAssetTag = "wolf_3_map";

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<Wolf3ClanUserInfo>().ExternallyOwned();
            builder.RegisterType<MapRulesBase>().ExternallyOwned();
            builder.RegisterType<Wolf3MapSelectionPopup>().ExternallyOwned();

            // The parameter match requires both the string type and the name "tag". If that
            // constructor parameter were renamed, this value would no longer be supplied.
            builder
                .RegisterType<MapSelectionResourceProvider<Wolf3MapSelectionPopup, MapRulesBase>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag",
                               (pi, ctx) => Wolf3MapAssetTag)
                .Keyed<IMapSelectionResourceProvider>(MapPopupKind.Wolf3);

            // The clan-info provider is keyed the same way as the selection provider, so resolving
            // by one MapPopupKind yields a matching pair.
            builder.RegisterType<ClanUserInfoResourceProvider<Wolf3ClanUserInfo>>()
                   .Keyed<IClanUserInfoResourceProvider>(MapPopupKind.Wolf3);

            builder
                .RegisterType<MapSelectionResourceProvider<Wolf3MapSelectionPopup, MapRulesBase>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag",
                               (pi, ctx) => Wolf3MapAssetTag)
                .Keyed<IMapSelectionResourceProvider>(MapPopupKind.Wolf3WithSlotoquest);

            builder.RegisterType<ClanUserInfoResourceProvider<Wolf3ClanUserInfo>>()
                   .Keyed<IClanUserInfoResourceProvider>(MapPopupKind.Wolf3WithSlotoquest);

            // The config provider is built once here and returned by both lambdas below, so every
            // resolve under either key gets this same instance.
            var configProvider = new MapSelectionConfigProvider(true,
                string.Empty,
                new string[] { },
                new[] { "choose-minigame" },
                new[] { "PATH", "SUPER_FREE_SPINS" },
                new AutoSelectConfig(0, "PATH"));

            builder.Register(m => configProvider).Keyed<IMapSelectionConfigProvider>(MapPopupKind.Wolf3);
            builder.Register(m => configProvider).Keyed<IMapSelectionConfigProvider>(MapPopupKind.Wolf3WithSlotoquest);
        }
    }
}
