/*
 * Registers the resource selector feature's components with an Autofac container. The starter is
 * one shared instance exposed as IFeatureModuleStartable, and the Artifactory API and service are
 * shared within a lifetime scope tagged "Authenticated". Every popup, item view and controller is
 * registered as its concrete type and is externally owned. The two resource selector controllers
 * receive a key-value storage bound to the named remote assets directory instead of the default
 * one.
 */
using Autofac;
using Autofac.Core;
using ResourceSelector.Api;
using ResourceSelector.Controllers;
using ResourceSelector.Service;
using ResourceSelector.View.Popup.ResourceSelector;
using ResourceSelector.View.Popup.TagSelector;
using ResourceSelector.View.Popup.VersionSelector;
using SF.Common.UI;
using BRITEVEX.AutofacExtensions;
using BRITEVEX.Orchestrator.Registration;
using Core.Storage;
using Core.Settings;
using Newtonsoft.Json;
using Monosyne.Serialization;
using Monosyne.Scene.V3;
using ContentSystem.Scenes;
using ContentSystem.Managers;


namespace ResourceSelector.Registration
{
    public class ResourceSelectorModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ResourceSelectorModuleStarter>().As<IFeatureModuleStartable>().SingleInstance();

            // InstancePerMatchingLifetimeScope means these resolve only inside a scope tagged
            // "Authenticated" or one of its children, and each such scope gets its own instance.
            builder.RegisterType<ArtifactoryApi>().As<IArtifactoryApi>().InstancePerMatchingLifetimeScope("Authenticated");
            builder.RegisterType<ArtifactoryService>().As<IArtifactoryService>().InstancePerMatchingLifetimeScope("Authenticated");
            // ExternallyOwned keeps Autofac from disposing these objects, so whoever resolves them
            // must dispose them.
            builder.RegisterType<ResourceSelectorPopup>().ExternallyOwned();
            builder.RegisterType<ResourceSelectorItem>().ExternallyOwned();
            builder.RegisterType<VersionSelectorItem>().ExternallyOwned();
            builder.RegisterType<VersionSelectorPopup>().ExternallyOwned();
            builder.RegisterType<TagSelectorItem>().ExternallyOwned();
            builder.RegisterType<TagSelectorPopup>().ExternallyOwned();
            builder.RegisterType<ResourceSelectorRootController>().ExternallyOwned();

            // The predicate picks any constructor parameter of type IKeyValueStorage, and the
            // factory resolves a storage with the named directory passed as its IDirectory
            // argument.
            builder.RegisterType<SlotResourceSelectorController>().WithParameter((pi, ctx) => pi.ParameterType == typeof(IKeyValueStorage), (pi, ctx) =>
            {
                return ctx.Resolve<IKeyValueStorage>(new TypedParameter(typeof(IDirectory), ctx.ResolveNamed<IDirectory>("RemoteAssetsDirectory")));
            }).ExternallyOwned();
            builder.RegisterType<ExternalResourceSelectorController>().WithParameter((pi, ctx) => pi.ParameterType == typeof(IKeyValueStorage), (pi, ctx) =>
            {
                return ctx.Resolve<IKeyValueStorage>(new TypedParameter(typeof(IDirectory), ctx.ResolveNamed<IDirectory>("RemoteAssetsDirectory")));
            }).ExternallyOwned();

            builder.RegisterType<ResourceSelectorPopupController>().ExternallyOwned();
            builder.RegisterType<VersionSelectorPopupController>().ExternallyOwned();
            builder.RegisterType<TagSelectorPopupController>().ExternallyOwned();
        }
    }
}
