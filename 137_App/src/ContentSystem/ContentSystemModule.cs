using System;
using System.IO;
using Autofac;
using BRITEVEX.AutofacExtensions;
using ContentSystem.Resources;
using ContentSystem.Scenes;
using Monosyne.Storage;
using SF.Common.Settings;

namespace ContentSystem
{
    /// <summary>
    /// The game's content: the content tree built at start from the content folder (setting content:root, by default
    /// the Content folder beside the program), the provider over it that also takes content registered at runtime, and
    /// the resource, scene and UI factories that load from it.
    /// </summary>
    public class ContentSystemModule : IModuleBootstrapper
    {
        public const string ContentRootSetting = "content:root";

        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<ContentBuilder>().As<IContentBuilder>().SingleInstance();
            builder.Register(c =>
                {
                    var root = c.Resolve<ApplicationSettingsProvider>().GetString(ContentRootSetting)
                               ?? Path.Combine(AppContext.BaseDirectory, "Content");
                    var storage = new FileStorage(root);
                    var rootNode = new ContentHierarchyBuilder(c.Resolve<IContentBuilder>()).Build(storage);
                    return new ContentHierarchy(rootNode, storage.Dispose);
                })
                .SingleInstance().ExternallyOwned();
            // The dynamic provider owns the fixed one, which owns the hierarchy; the container disposes only the first.
            builder.RegisterType<ContentProvider>().AsSelf().SingleInstance().ExternallyOwned();
            builder.RegisterType<DynamicContentProvider>().As<IContentProvider>().As<IDymanicContentRegistrar>().AsSelf().SingleInstance();
            builder.RegisterType<ResourceFactory>().AsSelf().SingleInstance();
            builder.RegisterType<SceneFactory>().AsSelf().SingleInstance();
            builder.RegisterType<UiControlSceneMetadataResolver>().As<IUiControlSceneMetadataResolver>().SingleInstance();
            builder.RegisterType<AutofacUiControlResolver>().As<IUiControlResolver>().SingleInstance();
            // The implementor keeps the scope and scene factory it is given, so each UI factory gets its own.
            builder.RegisterType<UIFactoryImplementor>().As<IUIFactoryImplementor>();
            builder.RegisterType<UIFactoryBase>().AsSelf();
        }
    }
}
