/*
 * Runs the tutorial end popup. On start it places a web image, whose URL comes from the
 * interactor, into the popup's info placeholder. It then shows the popup modally and completes the
 * presenter once the modal ends. Disposal takes the image node back out of the placeholder.
 */
using Monosyne;
using Monosyne.Scene.V3;
using SF.Common;
using SF.Common.Navigation;
using SF.Common.Network;
using SF.Common.UI;
using SF.Common.UI.Controls.V3;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Interactor;
using BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.View;
using BRITEVEX.Viper;
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ElevatorMiniGame.Game.TutorialEndPopup.Presenter
{
    internal class ElevatorMiniGameTutorialEndPopupPresenter : PresenterBase
    {
        private readonly IElevatorMiniGameTutorialEndPopupView _popup;
        private readonly IViewContext _viewContext;
        private readonly IElevatorMiniGameTutorialEndPopupInteractor _interactor;
        private readonly IWebImageLoader _webImageLoader;

        private WebImageNode _tutorialInfoImageNode;

        public ElevatorMiniGameTutorialEndPopupPresenter(IElevatorMiniGameTutorialEndPopupView popup, IViewContext viewContext,
            IElevatorMiniGameTutorialEndPopupInteractor interactor, IWebImageLoader webImageLoader)
        {
            _popup = popup;
            _viewContext = viewContext;
            _interactor = interactor;
            _webImageLoader = webImageLoader;
        }

        protected override Task OnInitialize()
        {
            InitializedPopup();
            // Initialization returns at once; completion is chained on the modal task and tied to
            // DisposeToken.
            ShowPopup().Then(Complete, DisposeToken);
            return Task.CompletedTask;
        }
        protected override void OnDispose()
        {
            // The null check and reset make a second dispose, or one before the image was added,
            // do nothing.
            if (_tutorialInfoImageNode != null)
            {
                _popup.InfoPlaceholder.RemoveChild(_tutorialInfoImageNode);
                _tutorialInfoImageNode = null;
            }
        }

        private void InitializedPopup()
        {
            var path = _interactor.GetTutorialInfoImage();
            _tutorialInfoImageNode = new WebImageNode(_popup.SceneGame, _webImageLoader, true);
            _tutorialInfoImageNode.Url = path;
            _popup.InfoPlaceholder.AddChild(_tutorialInfoImageNode);
        }

        private async Task<Unit> ShowPopup()
        {
            // The modal runs in a child of the injected view context, which the using block
            // disposes once the popup closes.
            using (var childViewContext = _viewContext.CreateChild(default(CancellationToken)))
                await childViewContext.ShowModal((IContentViewWithResult<Unit, AbstractNode>)_popup, DisposeToken);
            return Unit.Nothing; 
        }
    }
}
