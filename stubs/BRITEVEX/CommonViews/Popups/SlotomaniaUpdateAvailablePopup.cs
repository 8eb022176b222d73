// Stand-in for the framework's "update available" popup (BRITEVEX.CommonViews.Popups): the update button (btn_update)
// completes it, so the caller opens the store's update page. AsOptional shows the close button (btn_close), and closing
// (or the back button) ends it uncompleted, so the app goes on; AsMandatory hides the close button and ignores the back
// button, so only the update button ends it.
using System;
using System.Threading.Tasks;
using Autofac;
using BRITEVEX.AutofacExtensions;
using Monosyne;
using Monosyne.Content;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using SF.Common.UI;

namespace BRITEVEX.CommonViews.Popups
{
    [SceneResource("Popups/UpdateAvailable/sceneUpdateAvailablePopup.object")]
    public class SlotomaniaUpdateAvailablePopup : UIControlV3, IContentViewWithResult<Unit, AbstractNode>
    {
        private readonly TaskCompletionSource<Unit> _result = new TaskCompletionSource<Unit>(TaskCreationOptions.RunContinuationsAsynchronously);

        public SlotomaniaUpdateAvailablePopup(ContainerNode rootNode, IHierarchicContentManager contentManager)
            : base(rootNode, contentManager)
        {
            UpdateButton.Clicked += () => DoClose(Unit.Nothing);
            CloseButton.Clicked += Dismiss;
        }

        public ButtonNode UpdateButton { get; private set; }

        public ButtonNode CloseButton { get; private set; }

        public bool IsMandatory { get; private set; }

        public AbstractNode View => this;

        public Task<Unit> Result => _result.Task;

        public SlotomaniaUpdateAvailablePopup AsOptional()
        {
            IsMandatory = false;
            CloseButton.Visible = true;
            return this;
        }

        public SlotomaniaUpdateAvailablePopup AsMandatory()
        {
            IsMandatory = true;
            CloseButton.Visible = false;
            return this;
        }

        public void OnShow()
        {
        }

        public event System.Action<global::Core.OperationResult<Unit>> Closed;

        public void DoClose(Unit result)
        {
            if (_result.TrySetResult(result))
                Closed?.Invoke(new global::Core.OperationResult<Unit>(result));
        }

        /// <summary>The device's back button, pressed while the popup is shown.</summary>
        public void BackButton() => Dismiss();

        private void Dismiss()
        {
            if (!IsMandatory)
                _result.TrySetCanceled();
        }

        protected override void InitializeComponents()
        {
            UpdateButton = _sceneObject.FindById<ButtonNode>("btn_update");
            CloseButton = _sceneObject.FindById<ButtonNode>("btn_close");
            base.InitializeComponents();
        }
    }

    public class SlotomaniaUpdateAvailablePopupModule : IModuleBootstrapper
    {
        public void Register(ContainerBuilder builder)
        {
            builder.RegisterType<SlotomaniaUpdateAvailablePopup>().ExternallyOwned();
        }
    }
}
