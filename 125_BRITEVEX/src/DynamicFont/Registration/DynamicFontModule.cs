/*
 * Registers the font builder, choosing between DynamicFontBuilder and its stub by the assets
 * locale, and registers both font views.
 */
using Autofac;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.DynamicFont.API;
using BRITEVEX.DynamicFont.View;
using BRITEVEX.RemoteResourcesExtensions.Assets.Logic;

namespace BRITEVEX.DynamicFont.Registration
{
    public class DynamicFontModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            // The condition is evaluated through the resolving context, and InstancePerDependency
            // gives each consumer its own builder instance.
            builder
                .RegisterBasedOnCondition<IDynamicFontBuilder, DynamicFontBuilder, DynamicFontBuilderStub>(
                    IsNeededLocale).InstancePerDependency();

            // ExternallyOwned keeps Autofac from disposing these views; DynamicFontBuilder hands
            // each one to a text node through AddOwnership.
            builder.RegisterType<NotoSansRegularFontView>().ExternallyOwned();
            builder.RegisterType<NotoSansBoldFontView>().ExternallyOwned();
        }

        private static bool IsNeededLocale(IComponentContext arg)
        {
           // True for every locale other than "en", including an empty locale.
           return arg.Resolve<IAssetsLocaleReader>().AssetsLocale != DynamicFontConstants.En;
        }
    }
}
