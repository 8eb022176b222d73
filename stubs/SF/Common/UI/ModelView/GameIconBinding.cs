// Stand-in for the lobby's list binding (SF.Common.UI.ModelView): the lobby list's item-to-view binding, each bound view
// type made over its scene by the UI factory.
using System;
using System.Collections.Generic;
using ContentSystem.Scenes;
using Monosyne.Scene.V3;
using SF.Common.View;

namespace SF.Common.UI.ModelView
{
    public class GameIconBinding : DataViewBindingEx, IGameIconBinding
    {
        private readonly UIFactory _uiFactory;
        private readonly HashSet<Type> _boundModels = new HashSet<Type>();

        public GameIconBinding(UIFactory uiFactory)
        {
            _uiFactory = uiFactory;
        }

        public bool TryAddBinding<TModel, TView>() where TView : AbstractNode, IDataView<TModel>, IDisposableOwner
        {
            if (!_boundModels.Add(typeof(TModel)))
                return false;
            Bind<TModel, TView>();
            RegisterViewFactory(() => _uiFactory.CreateAndInitialize<TView>());
            return true;
        }
    }
}
