/*
 * Creates a web-image node for a URL and adds it as a child of the given container. The static
 * Register adds this factory to an Autofac builder as the IWebImageNodeFactory.
 */
using Autofac;
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common.Network;
using SF.Common.UI.Controls.V3;
using BRITEVEX.SlotoCardsV2.Common.View.Factory;

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Bootstrap
{
    /// <summary>
    /// Puts a web picture (a set's logo) into a container, fitted to it.
    /// </summary>
    public class WebImageNodeFactory : IWebImageNodeFactory
    {
        /// <summary>
        /// Every node this factory creates shares this one loader.
        /// </summary>
        private readonly IWebImageLoader _loader;

        public WebImageNodeFactory(IWebImageLoader loader)
        {
            _loader = loader;
        }

        /// <summary>
        /// Uses Autofac's default per-dependency lifetime, so each resolve gets a new factory.
        /// </summary>
        public static void Register(ContainerBuilder builder)
        {
            builder.RegisterType<WebImageNodeFactory>().As<IWebImageNodeFactory>();
        }

        public void CreateAndAttach(ContainerNode container, string url)
        {
            var node = new WebImageNode(container.Game, _loader, true) { Url = url };
            container.AddChild(node);
        }
    }
}
