// Stand-in for the framework's wrapper (Core.ContentViewWithResultWrapper<T>): a view with a result shown through the view
// context's scene-typed calls; everything is handed to the wrapped view.
using System;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace Core
{
    public class ContentViewWithResultWrapper<T> : SF.Common.UI.IContentViewWithResult<T, AbstractNode>
    {
        private readonly SF.Common.UI.IContentViewWithResult<T, AbstractNode> _view;

        public ContentViewWithResultWrapper(SF.Common.UI.IContentViewWithResult<T, AbstractNode> contentViewWithResult)
        {
            _view = contentViewWithResult;
        }

        public AbstractNode View => _view.View;

        public Task<T> Result => _view.Result;

        public event Action<OperationResult<T>> Closed
        {
            add { _view.Closed += value; }
            remove { _view.Closed -= value; }
        }

        public void OnShow() => _view.OnShow();

        public void DoClose(T result) => _view.DoClose(result);

        public void Dispose() => _view.Dispose();
    }
}
