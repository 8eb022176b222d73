// Stand-in for the framework's content scroll binding (SF.Common.UI.ContentScroll): which view an item's data is shown
// in, by the data's type (Bind), and how that view is made (RegisterViewFactory, for the type bound last).
using System;
using System.Collections.Generic;

namespace SF.Common.UI.ContentScroll
{
    public interface IContentScrollBinding
    {
        /// <summary>A new view for the data, bound to it; null when no view is bound to its type.</summary>
        IContentScrollElement CreateView(object data);
    }

    public class ContentScrollBinding : IContentScrollBinding
    {
        private readonly Dictionary<Type, Func<object, IContentScrollElement>> _views = new Dictionary<Type, Func<object, IContentScrollElement>>();
        private readonly Dictionary<Type, Func<IContentScrollElement>> _factories = new Dictionary<Type, Func<IContentScrollElement>>();
        private Type _lastBound;

        public void Bind<TData, TView>() where TView : IContentScrollView<TData>, IContentScrollElement
        {
            var dataType = typeof(TData);
            _lastBound = dataType;
            _views[dataType] = data =>
            {
                if (!_factories.TryGetValue(dataType, out var factory))
                    return null;
                var view = (TView)factory();
                view.SetData((TData)data);
                return view;
            };
        }

        public void RegisterViewFactory<TView>(Func<TView> factory) where TView : IContentScrollElement
        {
            _factories[_lastBound] = () => factory();
        }

        public IContentScrollElement CreateView(object data)
        {
            for (var type = data?.GetType(); type != null; type = type.BaseType)
                if (_views.TryGetValue(type, out var create))
                    return create(data);
            return null;
        }
    }
}
