/*
 * Adds each indication wrapper directly to a plain container, without layout ordering, and starts
 * its entering animation at once; the priority is stored on the wrapper but never read here.
 */
using Monosyne.Components;
using Monosyne.Scene.V3;
using SF.Common.View;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View
{
    internal class SingleIndicationContainer : IIndicationsContainer
    {
        private readonly ContainerNode _container;
        private readonly IUIFactory _uiFactory;

        public SingleIndicationContainer(ContainerNode container, IUIFactory uiFactory)
        {
            _container = container;
            _uiFactory = uiFactory;
        }

        public IIndicationItem AddItem(AbstractNode node, int priority)
        {
            var newContainer = _uiFactory.CreateAndInitialize<AlbumIndicationContainer>();
            newContainer.Initialize(node, priority);
            _container.AddChild(newContainer);
            newContainer.Appear();
            return newContainer;
        }

        public void RemoveItem(IIndicationItem indication)
        {
            // Removes only the scene node, since there is no item list or layout to update.
            _container.RemoveChild(indication.Node, (ComponentRemoveMode)1);
        }
    }
}
