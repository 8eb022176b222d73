// Stand-in for the framework's feature info image popup (shown by "FeatureInfo"/"ShowFeatureInfoImage"): the picture at
// its address ("Image"), and a close button ("CloseBtn") when the request lets the player close it.
using System;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;

namespace BRITEVEX.Shared.FeatureInfoVideo.View
{
    public class FeatureInfoImagePopup : IContentViewWithResult<Unit, AbstractNode>
    {
        private readonly TaskCompletionSource<Unit> _result = new TaskCompletionSource<Unit>();
        private readonly ContainerNode _view;
        private readonly ButtonNode _closeButton;

        public FeatureInfoImagePopup(Game game, IWebImageLoader loader)
        {
            _view = new ContainerNode(game) { Id = "FeatureInfoImagePopup" };
            Image = new WebImageNode(game, loader, true) { Id = "Image" };
            _closeButton = new ButtonNode(game) { Id = "CloseBtn" };
            _closeButton.Clicked += () => DoClose(Unit.Nothing);
            _view.AddChild(Image);
            _view.AddChild(_closeButton);
        }

        public WebImageNode Image { get; }

        public AbstractNode View => _view;

        public Task<Unit> Result => _result.Task;

        public FeatureInfoImagePopup SetData(string imageUrl, bool closable)
        {
            Image.Url = imageUrl;
            _closeButton.Visible = closable;
            return this;
        }

        public void OnShow()
        {
        }

        public event Action<global::Core.OperationResult<Unit>> Closed;

        public void DoClose(Unit result)
        {
            if (_result.TrySetResult(result))
                Closed?.Invoke(new global::Core.OperationResult<Unit>(result));
        }

        public void Dispose()
        {
            _view.Dispose();
        }
    }
}
