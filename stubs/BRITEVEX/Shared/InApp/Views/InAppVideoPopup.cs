// Stand-in for the framework's in-app video popup (BRITEVEX.Shared.InApp.Views.InAppVideoPopup): plays the player's
// video while shown (autoplay), with or without its control panel, and closes on its close button ("CloseBtn") or
// when its owner closes it; the player is paused then.
using System;
using System.Threading.Tasks;
using BRITEVEX.VideoPlayer.View;
using Monosyne;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.Shared.InApp.Views
{
    public class InAppVideoPopup : IContentViewWithResult<Unit, AbstractNode>, IDisposable
    {
        private readonly TaskCompletionSource<Unit> _result = new TaskCompletionSource<Unit>();
        private readonly ContainerNode _view;
        private bool _autoPlay;
        private Action _onComplete;

        public InAppVideoPopup(Game game)
        {
            _view = new ContainerNode(game) { Id = "InAppVideoPopup" };
            ControlPanel = new ContainerNode(game) { Id = "ControlPanel" };
            var closeButton = new ButtonNode(game) { Id = "CloseBtn" };
            closeButton.Clicked += () => DoClose(Unit.Nothing);
            _view.AddChild(ControlPanel);
            _view.AddChild(closeButton);
        }

        public IVideoPlayer VideoPlayer { get; private set; }

        public ContainerNode ControlPanel { get; }

        public AbstractNode View => _view;

        public Task<Unit> Result => _result.Task;

        public InAppVideoPopup SetData(IVideoPlayer videoPlayer, bool autoPlay, Action onComplete)
        {
            VideoPlayer = videoPlayer;
            _autoPlay = autoPlay;
            _onComplete = onComplete;
            return this;
        }

        public InAppVideoPopup WithoutControlPanel()
        {
            ControlPanel.Visible = false;
            return this;
        }

        public void OnShow()
        {
            if (_autoPlay)
                VideoPlayer?.Play();
        }

        public event System.Action<global::Core.OperationResult<Unit>> Closed;

        public void DoClose(Unit result)
        {
            VideoPlayer?.Pause();
            if (_result.TrySetResult(result))
            {
                _onComplete?.Invoke();
                Closed?.Invoke(new global::Core.OperationResult<Unit>(result));
            }
        }

        public void Dispose()
        {
            VideoPlayer?.Pause();
            _view.Dispose();
        }
    }
}
