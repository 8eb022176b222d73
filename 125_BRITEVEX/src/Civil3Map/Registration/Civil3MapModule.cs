/*
 * Registers the Civil3 map pieces with Autofac: the rules and selection popup types, plus an
 * identical resource provider and config provider under each of the Civil3 and
 * Civil3WithSlotoquest keys.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Civil3Map.UI;
using BRITEVEX.ProgressMap.UI;

namespace BRITEVEX.Civil3Map.Registration
{
    public class Civil3MapModule : IModuleBootstrapper
    {
        private const string Civil3MapAssetTag = "civil_3_map";

        public void Register(ContainerBuilder builder)
        {
            // ExternallyOwned keeps the container from disposing these instances, so whoever
            // resolves them owns their lifetime.
            builder.RegisterType<Civil3MapRules>().ExternallyOwned();
            builder.RegisterType<Civil3MapSelectionPopup>().ExternallyOwned();
            // The WithParameter match supplies Civil3MapAssetTag only to a constructor parameter
            // that is a string named tag, so renaming that parameter stops this value from being
            // supplied.
            builder.RegisterType<MapSelectionResourceProvider<Civil3MapSelectionPopup, Civil3MapRules>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag", (pi, ctx) => Civil3MapAssetTag)
                .Keyed<IMapSelectionResourceProvider>(MapPopupKind.Civil3);
            // The lambda builds a new config provider each time this key is resolved, with
            // SellCommission as the only entry in its first string array.
            builder.Register(m => new MapSelectionConfigProvider(true, string.Empty, new string[]
            {
                "SellCommission"
            }, new string[]
            {
            }, null, null))
                .Keyed<IMapSelectionConfigProvider>(MapPopupKind.Civil3);
            
            builder.RegisterType<MapSelectionResourceProvider<Civil3MapSelectionPopup, Civil3MapRules>>()
                .WithParameter((pi, ctx) => pi.ParameterType == typeof(string) && pi.Name == "tag", (pi, ctx) => Civil3MapAssetTag)
                .Keyed<IMapSelectionResourceProvider>(MapPopupKind.Civil3WithSlotoquest);
            builder.Register(m => new MapSelectionConfigProvider(true, string.Empty, new string[]
                {
                    "SellCommission"
                }, new string[]
                {
                }, null, null))
                .Keyed<IMapSelectionConfigProvider>(MapPopupKind.Civil3WithSlotoquest);
        }
    }
}
