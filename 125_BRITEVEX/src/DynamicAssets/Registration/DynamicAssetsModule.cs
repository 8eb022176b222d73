/*
 * Autofac module that wires up the dynamic-assets feature. The API and the service are shared per
 * lifetime scope tagged "Authenticated", so each such scope gets its own instances and resolving
 * them outside one fails. The service receives this module's offline flag by parameter name. All
 * eight content providers are registered against the same interface, so resolving a collection of
 * that interface yields all of them. The remaining types use Autofac's default of a new instance
 * per resolution.
 */
using Autofac;
using JetBrains.Annotations;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.DynamicAssets.Command;
using BRITEVEX.DynamicAssets.Model;
using BRITEVEX.DynamicAssets.Service;

namespace BRITEVEX.DynamicAssets.Registration
{
    public class DynamicAssetsModule : IModuleBootstrapper
    {
        private readonly bool _fullOffLine;

        public DynamicAssetsModule(bool fullOffLine)
        {
            _fullOffLine = fullOffLine;
        }

        public void Register([NotNull] ContainerBuilder builder)
        {
            builder
                .RegisterType<DynamicAssetsApi>()
                .As<IDynamicAssetsApi>()
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder
                .RegisterType<DynamicAssetsService>()
                .As<IDynamicAssetsService>()
                .WithParameter("fullOffLine", _fullOffLine)
                .InstancePerMatchingLifetimeScope("Authenticated");
            builder
                .RegisterType<Provider.DynamicAssetsObjectContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsImageStreamContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsTextContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsImageCachedUrlContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsVideoUrlContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsVideoStreamContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsAudioUrlContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<Provider.DynamicAssetsAudioStreamContentProvider>()
                .As<Provider.IDynamicAssetsContentProvider>();
            builder
                .RegisterType<DynamicAssetsCustomizationCommand>()
                .As<IDynamicAssetsCustomizationCommand>();
            // These are registered as themselves rather than as interfaces, so consumers resolve
            // them by concrete type.
            builder.RegisterType<DynamicAssetsCachedStorage>();
            builder.RegisterType<DynamicAssetsContentValidator>();
            builder.RegisterType<DynamicAssetsModelBuilder>();
        }
    }
}
