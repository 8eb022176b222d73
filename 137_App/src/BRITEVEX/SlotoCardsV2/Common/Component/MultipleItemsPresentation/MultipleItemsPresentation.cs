/*
 * Lays a list of models out as a vertical stack of hidden nodes and then shows them all at once.
 * Attach and Configure must come before Initialize. The container receives the nodes as they are
 * created, and the settings give the overlap and spacing at that moment. Missing settings count as
 * no overlap and no spacing. Dettach removes the nodes and forgets the container but keeps the
 * items. Deinitialize removes the nodes and clears the items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.Settings;
using BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation.View;

namespace BRITEVEX.SlotoCardsV2.Common.Component.MultipleItemsPresentation
{
    /// <summary>
    /// A linear presentation: the items are put in the container one above the other (bottom to top), each over the
    /// last (a later one drawn on top), overlapping by the settings' factor; showing them reveals them in order.
    /// </summary>
    public class MultipleItemsPresentation : IMultipleItemsPresentation
    {
        private readonly List<IMultipleItemsPresentationItem> _items = new List<IMultipleItemsPresentationItem>();
        private ContainerNode _container;
        private MultipleItemsPresentationLinearSettings _settings;

        public void Attach(ContainerNode container) => _container = container;

        /// <summary>
        /// Items stay in the list, so a later Deinitialize with no container removes nothing but
        /// still clears them.
        /// </summary>
        public void Dettach()
        {
            foreach (var item in _items)
                _container?.RemoveChild(item.Node);
            _container = null;
        }

        public void Configure(MultipleItemsPresentationLinearSettings settings) => _settings = settings;

        public void Initialize<TModel>(TModel[] models, Func<TModel, IMultipleItemsPresentationItem> createItem)
        {
            var offset = 0f;
            foreach (var model in models)
            {
                var item = createItem(model);
                item.DrawOrder = _items.Count;
                item.Node.Hidden = true;
                // Each item sits at minus the running offset, so the first item is at 0.
                item.ItemTransformModel.Position = new Vector2D(0, -offset);
                var height = item.ItemBoundingRect.Height;
                // Example: two items of height 100, with factor 0.25 and spacing 10. The first is
                // at 0 and the second at -(100 × 0.75 + 10) = -85.
                offset += height * (1 - (_settings?.OverlapItemsFactor ?? 0)) + (_settings?.Spacing ?? 0);
                _container?.AddChild(item.Node);
                _items.Add(item);
            }
        }

        public Task<Unit> ShowPresentation()
        {
            foreach (var item in _items)
                item.Node.Hidden = false;
            // Returns an already completed task, so callers await no animation.
            return Task.FromResult(Unit.Nothing);
        }

        public void Deinitialize()
        {
            foreach (var item in _items.ToList())
                _container?.RemoveChild(item.Node);
            _items.Clear();
        }
    }
}
