namespace BRITEVEX.ContributiveBonus.UI.TrillionaireFactory.View
{
    using global::ContentSystem.Scenes;
    using Monosyne;
    using Monosyne.Content;
    using Monosyne.Events;
    using Monosyne.Ext;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using SF.Common.UI;
    using System.Threading;

    [SceneResource(
        "ContributiveBonus/TrillionaireFactory/MiniGame_0/info.object",
        ScreenConstructor.FullscreenPopup,
        SceneVersion.V3)]
    public class TrillionaireFactoryInfoPopup : PopupV3<Unit>
    {
        public ControlNode _main;

        public ButtonNode _btn_backToGame;
        public MultilineBitmapTextNode _txt4;
        public BitmapTextNode _txt3;
        public MultilineBitmapTextNode _txt2;
        public MultilineBitmapTextNode _txt1;

        public TrillionaireFactoryInfoPopup(ContainerNode node, IHierarchicContentManager contentManager)
            : base(node, contentManager)
        {
            base.AcceptTouch = true;
            this.TouchableArea = base.BoundingRect;
            // This dereferences _btn_backToGame, so the field must already be assigned by
            // InitializeComponents when the base constructor returns.
            this._btn_backToGame.Clicked += OnBackToGameClicked;
        }

        protected override async void OnBackButton()
        {
            // The popup is left open until the "hide" animation completes, and only then is it
            // dismissed by the base handler; because the method is async void, its callers do not
            // wait for this.
            await _main.PostStateMachineEventAsync("hide", CancellationToken.None);

            base.OnBackButton();
        }

        private void OnBackToGameClicked()
        {
            // Unsubscribing before Cancel means a second click cannot run Cancel again.
            this._btn_backToGame.Clicked -= OnBackToGameClicked;
            this.Cancel();
        }

        public void Main_Default() => _main.PostStateMachineEvent("default");

        public void Main_Show() => _main.PostStateMachineEvent("show");

        public void Main_Hide() => _main.PostStateMachineEvent("hide");

        public void Btn_backToGame_Up() => _btn_backToGame.PostStateMachineEvent("up");

        protected override void InitializeComponents()
        {
            // The other lookups search under _main, so it must be found first.
            this._main = base._sceneObject.FindById<ControlNode>("main");

            this._btn_backToGame = this._main.FindById<ButtonNode>("btn_backToGame");
            this._txt4 = this._main.FindById<MultilineBitmapTextNode>("txt4");
            this._txt3 = this._main.FindById<BitmapTextNode>("txt3");
            this._txt2 = this._main.FindById<MultilineBitmapTextNode>("txt2");
            this._txt1 = this._main.FindById<MultilineBitmapTextNode>("txt1");

            base.InitializeComponents();
        }
    }
}
