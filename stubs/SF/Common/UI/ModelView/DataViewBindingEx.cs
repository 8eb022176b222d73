// Stand-in for the framework's item-to-view binding (SF.Common.UI.ModelView.DataViewBindingEx): each item type is bound
// to a view type (an IDataView of it) made by that view type's factory; views given back are kept and given again
// (PreCacheItem makes some up front, or once the view type's factory is registered). A view given for an item is set to show it (SetData). A data view that is a
// presenter stands in the table as its view's node.
using System;
using System.Collections.Generic;
using Monosyne.MVC;
using Monosyne.Scene.V3;

namespace SF.Common.UI.ModelView
{
    public class DataViewBindingEx : DataViewBinding
    {
        private readonly Dictionary<Type, Type> _viewTypes = new Dictionary<Type, Type>();
        private readonly Dictionary<Type, Action<AbstractNode, object, int>> _setters = new Dictionary<Type, Action<AbstractNode, object, int>>();
        private readonly Dictionary<Type, Func<object>> _factories = new Dictionary<Type, Func<object>>();
        private readonly Dictionary<AbstractNode, object> _dataViews = new Dictionary<AbstractNode, object>();
        private readonly Dictionary<Type, Stack<AbstractNode>> _cache = new Dictionary<Type, Stack<AbstractNode>>();
        private readonly Dictionary<Type, int> _precache = new Dictionary<Type, int>();

        public void Bind<TModel, TView>() where TView : IDataView<TModel>
        {
            _viewTypes[typeof(TModel)] = typeof(TView);
            _setters[typeof(TModel)] = (view, item, tag) => ((TView)DataViewOf(view)).SetData((TModel)item, tag);
        }

        /// <summary>
        /// Binds the item type to a view type known by its data-view contract (its views are nodes), made by the factory
        /// (123's clan scroll builder, generic over its view type).
        /// </summary>
        public void Bind<TModel, TView>(Func<TView> factory) where TView : IDataView<TModel>
        {
            _viewTypes[typeof(TModel)] = typeof(TView);
            _setters[typeof(TModel)] = (view, item, tag) => ((TView)DataViewOf(view)).SetData((TModel)item, tag);
            _factories[typeof(TView)] = () => factory();
        }

        /// <summary>Whether a view type is bound to the item type.</summary>
        public bool HasBinding(Type modelType) => _viewTypes.ContainsKey(modelType);

        /// <summary>Forgets its bindings and the views it keeps.</summary>
        public void Dispose()
        {
            _viewTypes.Clear();
            _setters.Clear();
            _factories.Clear();
            _cache.Clear();
            _dataViews.Clear();
        }

        public void RegisterViewFactory<TView>(Func<TView> factory)
        {
            _factories[typeof(TView)] = () => factory();
            if (_precache.Remove(typeof(TView), out var count))
                PreCache(typeof(TView), count);
        }

        /// <summary>Makes the views now (or once their factory is registered), to be given later.</summary>
        public void PreCacheItem<TView>(int count) where TView : AbstractNode
        {
            if (_factories.ContainsKey(typeof(TView)))
                PreCache(typeof(TView), count);
            else
                _precache[typeof(TView)] = count;
        }

        private void PreCache(Type viewType, int count)
        {
            for (var i = 0; i < count; i++)
                Cache(viewType).Push(Make(viewType));
        }

        public override AbstractNode GetView(object item, int tag) => GetView(item, 0, tag, tag);

        public override AbstractNode GetView(object item, int row, int column, int tag)
        {
            var modelType = item.GetType();
            while (modelType != null && !_viewTypes.ContainsKey(modelType))
                modelType = modelType.BaseType;
            if (modelType == null)
                throw new InvalidOperationException($"No view is bound to {item.GetType().Name}");
            var viewType = _viewTypes[modelType];
            var cache = Cache(viewType);
            var view = cache.Count > 0 ? cache.Pop() : Make(viewType);
            SetDataInternal(view as IScrollItem, new System.Index(column), item, tag);
            if (!(view is IScrollItem))
                _setters[modelType](view, item, tag);
            return view;
        }

        /// <summary>Gives the item to its view (the view's SetData with the role given); index: the item's column.</summary>
        protected virtual void SetDataInternal(IScrollItem so, System.Index index, object data, int role)
        {
            if (so == null)
                return;
            var modelType = data.GetType();
            while (!_setters.ContainsKey(modelType))
                modelType = modelType.BaseType;
            _setters[modelType]((AbstractNode)so, data, role);
        }

        public override void ReleaseView(AbstractNode view)
        {
            view.Parent?.RemoveChild(view);
            Cache(_dataViews.TryGetValue(view, out var dataView) ? dataView.GetType() : view.GetType()).Push(view);
        }

        private AbstractNode Make(Type viewType)
        {
            if (!_factories.TryGetValue(viewType, out var factory))
                throw new InvalidOperationException($"No factory is registered for {viewType.Name}");
            var made = factory();
            var node = made as AbstractNode ?? (made as BRITEVEX.Presenters.Presenter.IPresenterViewOwner)?.ViewContainer;
            if (!ReferenceEquals(node, made))
                _dataViews[node] = made;
            return node;
        }

        private object DataViewOf(AbstractNode view) => _dataViews.TryGetValue(view, out var dataView) ? dataView : view;

        private Stack<AbstractNode> Cache(Type viewType)
        {
            if (!_cache.TryGetValue(viewType, out var cache))
                _cache[viewType] = cache = new Stack<AbstractNode>();
            return cache;
        }
    }
}
